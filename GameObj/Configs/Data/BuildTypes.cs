namespace GameObj.Configs
{
    /// <summary>
    /// The hegemony buildings, the keys of the hegemony table's build_data_ and of the items
    /// each building produces (misc_data_.produce_item_class_id_).
    /// </summary>
    public enum BuildTypes
    {
        BUILD_SHUAIYIN = 1,
        BUILD_ZHENYUAN = 2,
        BUILD_JINSHA = 3,
        BUILD_MUCHANG = 4,
    }
}
