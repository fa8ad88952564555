namespace GameCommon
{
    /// <summary>
    /// GUIDLIMT at 100 leaves gap values unused between PLAYER and it.
    /// </summary>
    public enum OwnerType
    {
        NOUSE = 0,
        PLAYER = 1,
        GUIDLIMT = 100
    }
}
