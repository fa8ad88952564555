namespace GameObj.Components
{
    /// <summary>
    /// 争霸: the local player's hegemony state, as the player's full data holds it (a server
    /// push may replace that data; this always reads the current one).
    /// </summary>
    public class HegemonyComponent
    {
        private LocalPlayer owner = null;

        public HegemonyComponent(LocalPlayer owner)
        {
            this.owner = owner;
        }

        public HegemonyData hegemony_data
        {
            get { return owner.FullPlayerData.hegemony_data_; }
        }
    }
}
