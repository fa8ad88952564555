namespace UserInterface.Windows
{
    /// <summary>
    /// The shop shelves the windows ask prices from and buy on (see GameCommon.ShelfID).
    /// </summary>
    public enum ShopType
    {
        /// <summary>The normal shop's shelf.</summary>
        ST_NORMAL = 1,

        /// <summary>The shelf of the misc goods (the star-up stone ...): the normal shop's.</summary>
        toMiscShop = 1
    }
}
