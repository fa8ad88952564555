namespace UserInterface.Windows
{
    /// <summary>
    /// The kinds of item classes (ItemCfg's item_type_).
    /// </summary>
    public enum _eItemClassType
    {
        ITEM = 0,
        EQUIP = 1,
        TALENT = 2
    }
}
