namespace GameObj.Components
{
    /// <summary>
    /// 玩家数据组件: flags for what of the local player's data changed since the UI last showed it,
    /// and the caps of its energy and power.
    /// </summary>
    public class PlayerDataComponent
    {
        public bool AchievementTaskDirty;
        public bool ActivityDataDirty;
        public bool DailyTaskDirty;
        public bool EmailDirty;
        public bool EmperorTaskDirty;
        public bool ItemBagDataDirty;
        public bool MainTaskDirty;
        public bool MissionDataDirty;
        public bool MoneyDataDirty;
        public bool OfflinePvpEenterCountDirty;
        public bool PlayAttrDirty;
        public bool PurchaseTrackDirty;
        public bool ServantDataDirty;
        public bool ShopInfoDirty;
        public short MaxEnergy;
        public short MaxPower;
    }
}
