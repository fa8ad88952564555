namespace GameObj.Components
{
    /// <summary>
    /// 商店: when the local player's shop shelves were last brought up to date by the server.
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
    }
}
