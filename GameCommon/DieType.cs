/// <summary>
/// Death kinds are NORMAL 0, FLY 1 and DAMAGE 2, and MAX equals 3, the kind count.
/// </summary>
public enum DieType
{
    NORMAL,
    FLY,
    DAMAGE,
    MAX
};
