using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameObj;
using GameObj.Configs;
using GameCommon.Net;
using GameCommon.Timer;
using GameWorld.GameEvents;
using GameWorld.NetMsgHandler;
using GameWorld.RpcHandler;
using GameWorld.Scene;
using GameWorld.UiEvents;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;

namespace GameWorld
{
    /// <summary>
    /// 游戏世界: the game's app. It registers the event functions, loads the config tables, and then
    /// goes to the town: in local mode with a local player made from LocalPlayerCfg's data, else
    /// from the login scene (0) through the game server. Each frame it runs the network, the
    /// timers and the current scene.
    /// </summary>
    public class World : AppFramwork
    {
        /// <summary>
        /// The game server and the account the game logs in with when it doesn't run in local
        /// mode (LocalPlayerCfgHelper.localMode); the job a new role is created with.
        /// </summary>
        public static string ServerIP = "127.0.0.1";
        public static ushort ServerPort = 9100;
        public static string AccountName = "test";
        public static string Password = "123456";
        public static byte RoleJob = 1;

        private static World instance;
        private IScene currentScene;
        private LocalPlayer realLocalPlayer;
        private bool sceneUpdating = false;
        private int pendingSceneNo = -1;
        private int pendingLineNo = 0;

        public World()
        {
            instance = this;
        }

        public static World Instance
        {
            get { return instance; }
        }

        public IScene CurrentScene
        {
            get { return currentScene; }
        }

        public GameSceneBase GameScene
        {
            get { return currentScene as GameSceneBase; }
        }

        public LocalPlayer RealLocalPlayer
        {
            get { return realLocalPlayer; }
            set { realLocalPlayer = value; }
        }

        public override bool Initialize()
        {
            if (!base.Initialize())
                return false;
            EventsFuncMgr.Instance.Init();
            EventParser.Instance.pool = EventsFuncMgr.Instance;
            UiEventsHandler.Instance.Init();
            DataProvider.EnvDataMgr.InitTransitData();
            BinCfgManager.LoadAll(OnConfigLoaded);
            return true;
        }

        private void OnConfigLoaded()
        {
            DebugHelper.Log("World: config tables loaded");
            TouchInitialized();
            if (LocalPlayerCfgHelper.Instance.localMode)
            {
                realLocalPlayer = new LocalPlayer(LocalPlayerCfgHelper.Instance.player_data_);
                ChangeScene(LocalPlayerCfgHelper.Instance.localModeSceneNo);
                return;
            }
            LoginMsgHandler.Init();
            SceneMsgHandler.Init();
            MiscMsgHandler.Init();
            RpcManager.Instance.Init();
            Login();
        }

        /// <summary>
        /// The login: the login scene (0), and the game server connected, whose version check
        /// logs in with the account of the settings.
        /// </summary>
        public void Login()
        {
            ChangeScene(0);
            GameServer.Instance.Connect(ServerIP, ServerPort);
        }

        public override void Update()
        {
            base.Update();
            NetManager.Instance.Update();
            TimerManager.Instance.Update();
            GameServer.Instance.Update();
            if (currentScene != null)
            {
                sceneUpdating = true;
                try
                {
                    currentScene.Update();
                }
                finally
                {
                    sceneUpdating = false;
                }
            }
            if (pendingSceneNo >= 0)
            {
                int sceneNo = pendingSceneNo;
                pendingSceneNo = -1;
                ChangeScene(sceneNo, pendingLineNo);
            }
        }

        public void ChangeScene(int sceneNo)
        {
            ChangeScene(sceneNo, 0);
        }

        /// <summary>
        /// Leaves the current scene for the scene sceneNo names (on line lineNo): the windows and
        /// waits of the scene left are closed, the old scene hands its reusable objects (the local
        /// player) to the new one, which then initializes. Asked for while the scene runs its
        /// frame (a trap, a trigger), the change comes once that frame is over.
        /// </summary>
        public void ChangeScene(int sceneNo, int lineNo)
        {
            if (sceneUpdating)
            {
                pendingSceneNo = sceneNo;
                pendingLineNo = lineNo;
                return;
            }
            short no = SceneIDPolicy.GetSceneNo(sceneNo);
            SceneCfgDataHelper cfg = SceneCfgHelper.Instance.Get(no);
            if (cfg == null)
            {
                DebugHelper.LogError("World: no scene " + no);
                return;
            }
            GameSceneBase scene = CreateScene(SceneIDPolicy.GenID((short)lineNo, no), cfg);
            CloseSceneWindows();
            IScene old = currentScene;
            currentScene = scene;
            DataProvider.SceneObjProvider = scene;
            if (old != null)
                old.Uninitialize(realLocalPlayer != null ? scene.OnPrevSceneHasPrepareingObjs : new PrevScenePrepareingObjsHandler(DestroyObjects), scene.GetSceneNo());
            if (realLocalPlayer != null && scene.GetRealLocalPlayer() != realLocalPlayer)
                scene.AddPreparingOjbect(realLocalPlayer);
            DebugHelper.Log("World: enter scene " + no + " " + cfg.data.name_ + " (" + scene.GetType().Name + ")");
            scene.Initialize();
        }

        /// <summary>
        /// The objects a scene left hands on when the world keeps no local player (back to the
        /// login): they go with it.
        /// </summary>
        private static void DestroyObjects(List<BaseObject> objs)
        {
            for (int i = 0; i < objs.Count; ++i)
            {
                if (objs[i] is Creature)
                    ((Creature)objs[i]).Destroy();
            }
        }

        /// <summary>
        /// The windows of the scene left go (its kept ones too) and no wait goes on spinning; the
        /// HUDs are the scenes' own, each hiding its HUD as it is left.
        /// </summary>
        private static void CloseSceneWindows()
        {
            UIManager.ClearRollback();
            UIManager.ShutdownGroup(UIWindowGroup.Popup);
            UIManager.ShutdownGroup(UIWindowGroup.Window);
            WaitingWindow waiting = UIManager.Window<WaitingWindow>();
            if (waiting != null)
            {
                waiting.StopAll();
                waiting.Hide();
            }
        }

        /// <summary>
        /// 场景工厂: the scene class of each scene type.
        /// </summary>
        private static GameSceneBase CreateScene(int sceneID, SceneCfgDataHelper cfg)
        {
            switch ((SceneTypes)cfg.data.type_)
            {
                case SceneTypes.SCENE_NORMAL:
                    return new GameSceneBase(sceneID, cfg);
                case SceneTypes.SCENE_SAFE:
                    return new SafeScene(sceneID, cfg);
                case SceneTypes.SCENE_ACTIVITY:
                    return new ActivityScene(sceneID, cfg);
                case SceneTypes.SCENE_MISSION:
                    return new MissionScene(sceneID, cfg);
                case SceneTypes.SCENE_PVP:
                    return new PvpScene(sceneID, cfg);
                case SceneTypes.SCENE_OFFLINE_PVP:
                    return new OfflinePvPScene(sceneID, cfg);
                case SceneTypes.SCENE_HEGEMONY:
                    return new HegemonyScene(sceneID, cfg);
                default:
                    return new FightScene(sceneID, cfg);
            }
        }
    }
}
