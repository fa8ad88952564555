using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using GameWorld.Scene;

namespace GameWorld.Activity
{
    /// <summary>
    /// 活动: what an activity scene runs besides its mission.
    /// </summary>
    public class ActivityBase
    {
        protected ActivityScene scene;

        public virtual void Init(ActivityScene scene)
        {
            this.scene = scene;
        }

        public virtual void Update()
        {
        }
    }

    /// <summary>
    /// 聚宝盆: the treasure bowl; the server counts the silver won.
    /// </summary>
    public class ActivityJBP : ActivityBase
    {
        public int serverCallBackMoney = 0;
    }

    /// <summary>
    /// 守城/龙塔: the player's defend activity. Its floor's wave (the tactics the server gave in the
    /// player's defend data) comes when it starts.
    /// </summary>
    public class ActivityDefend : ActivityBase
    {
        public const short TacticsPoolID = 1;
        private ActivityNpcGenerator generator = new ActivityNpcGenerator();

        public override void Init(ActivityScene scene)
        {
            base.Init(scene);
            LocalPlayer player = scene.GetRealLocalPlayer();
            TacticsNpcSpawnPool pool = null;
            NpcGenTacticsCfgHelper.Instance.npc_tactics_.TryGetValue(TacticsPoolID, out pool);
            if (pool == null || player == null)
                return;
            // The floor begins with the player alive: entering the tower again goes in, not to the death panel.
            UserInterface.Windows.DFActivityDieWindow.isDie = false;
            DefendActivityData data = player.FullPlayerData.activity_stats_.defend_data_;
            generator.Init(pool, data, ActivityDefendCfgHelper.Instance);
            // The floor to fight is the one after the floors passed (the activity's cur_count_).
            ActivityStatus status = null;
            player.FullPlayerData.activity_stats_.activity_info.TryGetValue((short)ActivityType.DefendActivity, out status);
            Map<long, Npc> npcs = generator.CreateThisLevel((status != null ? status.cur_count_ : 0) + 1, scene.CountSkillEffects);
            npcs.Begin();
            while (npcs.Next())
                scene.AddPreparingOjbect(npcs.Value);
        }
    }
}
