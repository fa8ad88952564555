namespace GameObj.Components
{
    /// <summary>
    /// 商店: the local player's shop shelves, when the server last brought them up to date, and
    /// the purchases under a limit (the player data's purchase_track_).
    /// </summary>
    public class ShopComponent
    {
        private long updateTime = 0L;

        /// <summary>
        /// The server's time of the shelves the player holds; 0 before any came.
        /// </summary>
        public long GetUpdateTime()
        {
            return updateTime;
        }

        public void SetUpdateTime(long time)
        {
            updateTime = time;
        }

        private CoreSystem.Basis.Map<sbyte, ShopShelfData> shelves = new CoreSystem.Basis.Map<sbyte, ShopShelfData>();

        /// <summary>
        /// The player data whose purchase track is read.
        /// </summary>
        public FullPlayerInfo PlayerData = null;

        /// <summary>
        /// The shelves the player holds, by shelf id; empty before any came.
        /// </summary>
        public CoreSystem.Basis.Map<sbyte, ShopShelfData> GetAllCommodity()
        {
            return shelves;
        }

        /// <summary>
        /// How many of a goods (by class id) the player bought under its limit, or null for none.
        /// </summary>
        public PurchaseLimitData GetPurchaseTrack(int classID)
        {
            PurchaseLimitData data = null;
            if (PlayerData != null)
                PlayerData.purchase_track_.TryGetValue(classID, out data);
            return data;
        }
    }
}
