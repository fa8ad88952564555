using System;
using GameObj;
using GameObj.Configs;
using GameWorld.Scene;
using UserInterface.Windows;

namespace GameWorld.GameEvents
{
    /// <summary>
    /// 事件函数池: the functions the config tables' event scripts call, by group. A script names a
    /// function by its method name (EventsFuncMgr keys them so); runParams.self is the creature the
    /// script runs for, runParams.other its target. A condition answers in runParams.result.
    /// </summary>
    public static class EventsPool
    {
        /// <summary>
        /// The type of a hit's result in EventParams.eventResults; its value is the damage.
        /// </summary>
        public const int HIT = 1;

        public static void InitAboutAttr(IEventPoolMgr pool)
        {
        }

        public static void InitAboutBuff(IEventPoolMgr pool)
        {
        }

        public static void InitAboutFightCalc(IEventPoolMgr pool)
        {
        }

        public static void InitAboutPos(IEventPoolMgr pool)
        {
        }

        public static void InitAboutScene(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(ChangeScene)));
            pool.Add(new EventCallType(new SharedEventExecute(ChangeStage)));
            pool.Add(new EventCallType(new SharedEventExecute(CreateNpcBatch)));
            pool.Add(new EventCallType(new SharedEventExecute(MissionCompleted)));
            pool.Add(new EventCallType(new SharedEventExecute(SetMissionTarget)));
        }

        public static void InitAboutSkill(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(TargetGetHit)));
            pool.Add(new EventCallType(new SharedEventExecute(SwitchServant)));
        }

        public static void InitAboutStatus(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(KillCount)));
            pool.Add(new EventCallType(new SharedEventExecute(StageTime)));
        }

        public static void InitAboutTalk(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(ShowTips)));
        }

        public static void InitAboutTask(IEventPoolMgr pool)
        {
        }

        public static void InitAboutTest(IEventPoolMgr pool)
        {
        }

        public static void InitAboutYingZhi(IEventPoolMgr pool)
        {
        }

        public static void InitAboutGuide(IEventPoolMgr pool)
        {
        }

        public static void InitAboutUIFunc(IEventPoolMgr pool)
        {
        }

        public static void InitAboutHegemony(IEventPoolMgr pool)
        {
        }

        #region 技能
        /// <summary>
        /// TargetGetHit(): self hits other. The damage is the hit value plus self's attack less
        /// other's defence, at least 1; it goes into eventResults when the hit may hurt.
        /// </summary>
        public static void TargetGetHit(EventParams runParams, params object[] parameters)
        {
            if (!runParams.hurtEnable || runParams.self == null || runParams.other == null || runParams.eventResults == null)
                return;
            int damage = runParams.HitValue + runParams.self.CreatureData.atk_ - runParams.other.CreatureData.def_;
            EventData hit = new EventData();
            hit.type = HIT;
            hit.value = Math.Max(1, damage);
            runParams.eventResults.Add(hit);
        }
        /// <summary>
        /// SwitchServant(): the servant playing its switch skill gives way to the one it switches to.
        /// </summary>
        public static void SwitchServant(EventParams runParams, params object[] parameters)
        {
            Servant servant = runParams.self as Servant;
            if (servant == null || servant.NextServantGuid == 0 || servant.CurrScene == null)
                return;
            Player owner = servant is LocalServant ? (Player)((LocalServant)servant).Owner : ((OtherServant)servant).Owner;
            servant.CurrScene.DoSwitchServant(owner, servant.NextServantGuid);
        }
        #endregion

        #region 场景
        /// <summary>
        /// ChangeScene(sceneNo): goes to another scene, as a teleporter does.
        /// </summary>
        public static void ChangeScene(EventParams runParams, params object[] parameters)
        {
            short sceneNo = Convert.ToInt16(parameters[0]);
            if (LocalPlayerCfgHelper.Instance.localMode)
                World.Instance.ChangeScene(sceneNo);
            else
                World.Instance.GameScene.ChangeScene(sceneNo);
        }

        /// <summary>
        /// ChangeStage(stageNo): the mission goes on to a stage.
        /// </summary>
        public static void ChangeStage(EventParams runParams, params object[] parameters)
        {
            MissionScene scene = World.Instance.GameScene as MissionScene;
            if (scene != null)
                scene.ChangeStage(Convert.ToInt32(parameters[0]));
        }

        /// <summary>
        /// CreateNpcBatch(batchID): the NPCs of a spawn batch come.
        /// </summary>
        public static void CreateNpcBatch(EventParams runParams, params object[] parameters)
        {
            World.Instance.GameScene.CreateNpcByBatch(Convert.ToInt32(parameters[0]));
        }

        /// <summary>
        /// MissionCompleted(passed): the mission ends, passed (1) or failed (0).
        /// </summary>
        public static void MissionCompleted(EventParams runParams, params object[] parameters)
        {
            MissionScene scene = World.Instance.GameScene as MissionScene;
            if (scene != null)
                scene.SetMissionCompleted(Convert.ToInt32(parameters[0]) != 0);
        }

        /// <summary>
        /// SetMissionTarget(type, values...): shows the mission's target on the HUD.
        /// </summary>
        public static void SetMissionTarget(EventParams runParams, params object[] parameters)
        {
            MissionScene scene = World.Instance.GameScene as MissionScene;
            if (scene != null)
                scene.SetMissionTarget(parameters);
        }
        #endregion

        #region 条件
        /// <summary>
        /// KillCount(n[, classID]): whether n NPCs (of a class) have been killed in this stage.
        /// </summary>
        public static void KillCount(EventParams runParams, params object[] parameters)
        {
            SceneEventCounter counter = World.Instance.GameScene.EventCounter;
            int count = counter.KillCount;
            if (parameters.Length > 1)
                counter.KillCountByClass.TryGetValue(Convert.ToInt16(parameters[1]), out count);
            runParams.result = count >= Convert.ToInt32(parameters[0]);
        }

        /// <summary>
        /// StageTime(seconds): whether the mission's stage has gone on that long.
        /// </summary>
        public static void StageTime(EventParams runParams, params object[] parameters)
        {
            MissionScene scene = World.Instance.GameScene as MissionScene;
            runParams.result = scene != null && scene.GetStageElapseTime() >= Convert.ToSingle(parameters[0]);
        }
        #endregion

        #region 对话
        /// <summary>
        /// ShowTips(text): a tip flies over the screen.
        /// </summary>
        public static void ShowTips(EventParams runParams, params object[] parameters)
        {
            FlyTipsWindow.PushFlyTips(Convert.ToString(parameters[0]));
        }
        #endregion
    }
}
