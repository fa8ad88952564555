/// <summary>
/// Numbering runs long to short, so a higher value means closer range.
/// </summary>
public enum EquipRange
{
    LONG = 0,       // 远程
    MID,            // 中程
    SHORT,          // 近程
}
