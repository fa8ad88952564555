/// <summary>
/// Colours rise from WHITE 0 to ORANGE 4, and MAX equals 5, the colour count.
/// </summary>
public enum EquipQulityColors
{
    WHITE = 0,
    GREEN,
    BLUE,
    PURPLE,
    ORANGE,
    MAX,
};
