/// <summary>
/// Attributes are ATK 0, DEF 1 and HP 2, and MAX equals 3, the count.
/// </summary>
public enum EquipAttrTypes
{
    ATK,
    DEF,
    HP,
    MAX
};
