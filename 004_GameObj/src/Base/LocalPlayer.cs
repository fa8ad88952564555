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

        public ActivityComponent GetActivityComponent()
        {
            return activityComponent;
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
