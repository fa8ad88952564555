namespace GameCommon
{
    /// <summary>
    /// GUIDLIMT at 100 leaves the values between SERVER and it unused.
    /// </summary>
    public enum OwnerType
    {
        NOUSE = 0,
        PLAYER = 1,
        SERVER = 2,
        GUIDLIMT = 100
    }
}
