/// <summary>
/// Values are explicit, so reordering lines does not change them.
/// </summary>
public enum EquipTypes
{
    WEAPON  = 0,    //武器
    HEAD    = 1,    //头盔
    CLOTH   = 2,    //衣服
    SHOES   = 3,    //鞋子
    PIFENG  = 4,    //披风
    RING    = 5,    //戒指
};
