namespace UserInterface.Windows
{
    /// <summary>
    /// A goods' sale status (CommodityCommonData's sale_status_).
    /// </summary>
    public enum commoditySaleType
    {
        ITEM_SALE_NORMAL = 0,
        ITEM_SALE_HOT = 1
    }

    /// <summary>
    /// Where an item pop-up is shown from (its second argument): the bag, a shop, a reward.
    /// </summary>
    public enum ItemDisplayView
    {
        BAG = 0,
        SHOP = 1,
        REWARD = 2
    }

    /// <summary>
    /// The kinds of item classes (ItemCfg's item_type_), as the shops name them.
    /// </summary>
    public enum ItemType
    {
        ITEM_TYPE_STUFF = 0,
        ITEM_TYPE_EQUIP = 1,
        ITEM_TYPE_TALENT = 2
    }

    /// <summary>
    /// The classes of stuff items (ItemCfg's stuff_class): the bag's tabs, gift bags.
    /// </summary>
    public enum StuffClass
    {
        STUFF_TYPE_NORMAL = 0,
        STUFF_TYPE_MATERIAL = 1,
        STUFF_TYPE_GIFTBAG = 2
    }
}
