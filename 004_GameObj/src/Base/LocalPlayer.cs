using CoreSystem.Basis;
using GameObj.Components;

namespace GameObj
{
    /// <summary>
    /// 本地玩家：the player of this client, with all of its data (bag, servants, money ...).
    /// </summary>
    public class LocalPlayer : Player
    {
        protected FullPlayerInfo fullPlayerData;

        private PlayerDataComponent playerDataComponent = new PlayerDataComponent();

        public LocalPlayer(FullPlayerInfo data)
            : base(data)
        {
            fullPlayerData = data;
            activityComponent = new ActivityComponent(this);
        }

        public PlayerDataComponent PlayerDataComponent
        {
            get { return playerDataComponent; }
        }

        private OfflinePvpComponent offlinePvpComponent = new OfflinePvpComponent();

        public OfflinePvpComponent OfflinePvpComponent
        {
            get { return offlinePvpComponent; }
        }

        /// <summary>
        /// The offline arena's opponent is in place: the fight starts with the switch and summon
        /// ready and every assist use back.
        /// </summary>
        public void OnOfflinePvPSceneLoadFinish()
        {
            FlushSwitchCD();
            FlushSummonCD();
            servantSummonedTimes.Clear();
        }

        public ActivityComponent GetActivityComponent()
        {
            return activityComponent;
        }

        private ShopComponent shopComponent = new ShopComponent();

        public ShopComponent GetShopComponet()
        {
            return shopComponent;
        }

        /// <summary>
        /// Marks the guide of that trigger done in the player's guide record (intro_data_).
        /// </summary>
        public void SetGuideEnd(int triggerID)
        {
            sbyte id = (sbyte)triggerID;
            if (!FullPlayerData.intro_data_.Contains(id))
                FullPlayerData.intro_data_.Add(id);
        }

        /// <summary>
        /// Marks the VIP level's gift got in the player's gift record (vip_gift_gotted_, a bit per level).
        /// </summary>
        public void OnGotVipLevelGift(byte level)
        {
            FullPlayerData.vip_gift_gotted_ |= 1 << level;
        }

        /// <summary>
        /// Set once every fighting servant has died, until one is revived.
        /// </summary>
        public bool IsAllServantDie = false;

        public FullPlayerInfo FullPlayerData
        {
            get { return fullPlayerData; }
        }

        /// <summary>
        /// A servant of the bag by guid, or null.
        /// </summary>
        public ServantItemData GetServantData(long guid)
        {
            Map<long, ServantItemData> items = fullPlayerData.servant_bag_data_.items_;
            ServantItemData item = null;
            items.TryGetValue(guid, out item);
            return item;
        }
    }

    /// <summary>
    /// 虚拟玩家：another player this client plays by AI (the offline arena's opponent ...).
    /// </summary>
    public class VirtualPlayer : OtherPlayer
    {
        public VirtualPlayer(PlayerInfo data)
            : base(data)
        {
        }
    }

    /// <summary>
    /// 功能NPC：an NPC the player talks to.
    /// </summary>
    public class FuncNpc : Npc
    {
        public FuncNpc(NpcInfo data)
            : base(data)
        {
        }
    }
}
