namespace UserInterface.Windows.Common
{
    /// <summary>
    /// The currencies a plunder record shows beside its spoils, the keys of both the record's
    /// spoils_ and the hegemony table's produce_item_class_id_: 威望 (prestige) and 兵力 (troops).
    /// </summary>
    public enum _eCurrencyType
    {
        WEI_WANG = 2,
        BING_LI = 3,
    }
}
