/// <summary>
/// Enter-AOI actions: the default entry is 0 and the respawn entry is 1.
/// </summary>
public enum EnterAoiActionFlags
{
    ENTER_AOI_DEFAULT = 0,
    ENTER_AOI_RESPAWN
};
