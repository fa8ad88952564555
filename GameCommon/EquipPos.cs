/// <summary>
/// Slot order differs from EquipTypes; the two enums are not interchangeable by value.
/// </summary>
public enum EquipPos
{
    WEAPON,     // 武器
    CLOTH,      // 衣服
    HELMET,     // 头盔
    WRIST,      // 手腕
    ACCESSORY,  // 饰品
    SHOES,      // 鞋子
};
