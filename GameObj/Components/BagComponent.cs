using GameObj.Configs;

namespace GameObj.Components
{
    /// <summary>
    /// 背包: the local player's bag in blocks, a block holding the items of one item type (ItemCfg
    /// item_type_: 0 items, 1 equipment, 2 talents), as the player's full data holds them now.
    /// </summary>
    public class BagComponent
    {
        private LocalPlayer owner = null;

        public BagComponent(LocalPlayer owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The items of the bag of the block's item type, by guid.
        /// </summary>
        public BagData GetBlockData(int block)
        {
            BagData data = new BagData();
            owner.FullPlayerData.bag_data_.items_.Begin();
            while (owner.FullPlayerData.bag_data_.items_.Next())
            {
                ItemDataBase item = owner.FullPlayerData.bag_data_.items_.Value;
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(item.class_id_);
                if (cfg != null && cfg.data.item_type_ == block)
                {
                    data.items_[item.guid_] = item;
                }
            }
            return data;
        }
    }
}
