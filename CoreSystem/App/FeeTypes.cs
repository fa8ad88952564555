namespace CoreSystem.App
{
    /// <summary>
    /// 货币单位: the unit of a fee that ISDKProxy.Pay charges.
    /// </summary>
    public enum FeeTypes
    {
        FT_Yuan = 0
    }
}
