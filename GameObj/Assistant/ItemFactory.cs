namespace GameObj.Assistant
{
    /// <summary>
    /// 物品工厂: items made to be shown (a reward, a goods, a fragment's item), not items of the
    /// bag: they have no guid.
    /// </summary>
    public static class ItemFactory
    {
        /// <summary>
        /// An item of the class and count; its quality is the class's own (ItemCfg).
        /// </summary>
        public static ItemDataBase CreateItem(int classId, int count)
        {
            ItemDataBase item = new ItemDataBase();
            item.class_id_ = classId;
            item.count_ = count;
            return item;
        }

        /// <summary>
        /// An item of the class and count in a quality; the item data keeps no quality, which the
        /// class gives.
        /// </summary>
        public static ItemDataBase CreateItem(int classId, int count, sbyte quality)
        {
            return CreateItem(classId, count);
        }

        /// <summary>
        /// One equipment of the class in a quality.
        /// </summary>
        public static ItemDataBase CreateEquip(int classId, int quality)
        {
            return CreateItem(classId, 1, (sbyte)quality);
        }
    }
}
