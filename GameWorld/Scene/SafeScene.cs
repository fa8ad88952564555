using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using GameWorld.Activity;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;

namespace GameWorld.Scene
{
    /// <summary>
    /// 主城: the town. The local player's fighting servant walks it; its traps lead on.
    /// </summary>
    public class SafeScene : FightScene
    {
        public SafeScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID, sceneCfg)
        {
        }

        public override void OnSceneLoaded()
        {
            base.OnSceneLoaded();
            CreateTraps();
            CreateNpcByBatch(0);
        }

        public override void OnObjLoaded()
        {
            base.OnObjLoaded();
            UIManager.Show<SafeHUDWindow>();
            SafeHUDWindow hud = UIManager.Window<SafeHUDWindow>();
            if (hud != null)
                headTips = hud.HeadTips;
        }

        public override bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID)
        {
            UIManager.Hide<SafeHUDWindow>();
            headTips = null;
            return base.Uninitialize(handler, newSceneID);
        }

        /// <summary>
        /// Enters the room (mission) of that scene: in local mode straight into it, else through
        /// the server's EnterRoom, as ChangeScene does.
        /// </summary>
        public void EnterRoom(short sceneNo)
        {
            if (LocalPlayerCfgHelper.Instance.localMode)
                World.Instance.ChangeScene(sceneNo);
            else
                ChangeScene(sceneNo);
        }

        /// <summary>
        /// Enters an activity's scene: in local mode straight into it, else through the server's
        /// EnterActivity with the entry's receive id.
        /// </summary>
        public void EnterActivityRoom(short sceneNo, short receiveId)
        {
            if (LocalPlayerCfgHelper.Instance.localMode)
                World.Instance.ChangeScene(sceneNo);
            else
                GameServer.Instance.SendRpcCall("EnterActivity", sceneNo, receiveId);
        }

        /// <summary>
        /// The local player's servants changed on the server: the town's HUD shows them again.
        /// </summary>
        public void OnLocalServantChange()
        {
            SafeHUDWindow hud = UIManager.Window<SafeHUDWindow>();
            if (hud != null && hud.IsShow())
                hud.Refresh();
        }

        /// <summary>
        /// Runs the newcomer guide that waits for the town.
        /// </summary>
        public void ExecutionGuide()
        {
            DebugHelper.Log("SafeScene: the town's newcomer guide (no guide of the town is in the build yet)");
        }

        /// <summary>
        /// The equipment growth panel of that equipment.
        /// </summary>
        public void OpenEquipGrowUpPanel(long guid)
        {
            UIManager.Show<EquipGrowUpWindow>(guid);
        }
    }

    /// <summary>
    /// 活动场景: a mission run as an activity (the treasure bowl, the dragon tower's waves ...). The
    /// server tells it which activity (InitActivity, an activity's id being its ActivityType); it is
    /// played as a mission (left by checking the mission) or as a battle (left by leaving the room).
    /// Its end counts down and returns to the town.
    /// </summary>
    public class ActivityScene : MissionScene
    {
        public ActivityBase activity = null;
        protected ActivityType activityType = ActivityType.Mission;
        private float overTime = -1;

        public ActivityScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID, sceneCfg)
        {
        }

        public void InitActivity(short id)
        {
            switch ((ActivityType)id)
            {
                case ActivityType.JBPActivity:
                    activity = new ActivityJBP();
                    activityType = ActivityType.Battle;
                    break;
                case ActivityType.DefendActivity:
                    activity = new ActivityDefend();
                    activityType = ActivityType.Mission;
                    break;
                default:
                    activity = new ActivityBase();
                    activityType = ActivityType.Mission;
                    break;
            }
            activity.Init(this);
        }

        public ActivityType GetActitityType()
        {
            return activityType;
        }

        /// <summary>
        /// In the dragon tower all servants dead opens the tower's death panel (revive, give up or
        /// leave) instead of the mission's revive.
        /// </summary>
        public override void OnReliveWindowShow()
        {
            if (!(activity is ActivityDefend))
            {
                base.OnReliveWindowShow();
                return;
            }
            DFActivityDieWindow.isSafe = false;
            UIManager.Show<DFActivityDieWindow>();
        }

        /// <summary>
        /// A floor of the dragon tower passed marches on to the next floor, whose reward counts the
        /// floors passed.
        /// </summary>
        public override void OnMissionReward(SceneMissionReward rewardData)
        {
            if (!(activity is ActivityDefend) || !rewardData.is_passed_)
            {
                base.OnMissionReward(rewardData);
                return;
            }
            ShowWaitRspPanel(false);
            ActivityStatus status = null;
            GetRealLocalPlayer().FullPlayerData.activity_stats_.activity_info.TryGetValue((short)ActivityType.DefendActivity, out status);
            UIManager.Show<UserInterface.Windows.Popup.DFActivityMarchWindow>((status != null ? status.cur_count_ : 0) + 2);
        }

        /// <summary>
        /// The activity is over: the HUD counts the seconds down, then the player goes back.
        /// </summary>
        public void StartActivityOver(int seconds)
        {
            overTime = seconds;
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            if (hud != null)
                hud.StartActivityClock(seconds);
        }

        public override void Update()
        {
            base.Update();
            if (activity != null)
                activity.Update();
            if (overTime < 0)
                return;
            overTime -= Time.deltaTime;
            if (overTime < 0)
                ReturnTown();
        }
    }
}
