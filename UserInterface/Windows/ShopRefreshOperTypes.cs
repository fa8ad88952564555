namespace UserInterface.Windows
{
    /// <summary>
    /// What a shop window's command refreshes.
    /// </summary>
    public enum ShopRefreshOperTypes
    {
        /// <summary>The goods of the shelves came (GetShopInfoRsp).</summary>
        eSOP_Commodity = 1
    }
}
