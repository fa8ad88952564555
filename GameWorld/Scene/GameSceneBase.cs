using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameData;
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using UnityEngine;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;

namespace GameWorld.Scene
{
    /// <summary>
    /// What happened in a scene since its stage began (revives, kills ...), as the triggers and the
    /// revive price read it.
    /// </summary>
    public class SceneEventCounter
    {
        public int RespawnTimes = 0;
        public int KillCount = 0;
        public Map<short, int> KillCountByClass = new Map<short, int>();

        public void Reset()
        {
            KillCount = 0;
            KillCountByClass.Clear();
        }
    }

    /// <summary>
    /// 场景基类: the objects of a scene and its course. Initialize loads the level; OnSceneLoaded
    /// then creates the objects handed over by the previous scene and those added since (their
    /// models load through the asset code), and once all are in the hooks follow: OnObjLoaded,
    /// OnEffectsLoaded, and OnStartGame unless a subclass holds the start back. Update runs the
    /// creatures each frame; Uninitialize hands the local player on to the next scene.
    /// </summary>
    public class GameSceneBase : IScene, IGameScene, ISceneObjProvider
    {
        public static int LocalPlayerSerialNo = 0;
        public static int bulletIDBase = 0;
        public static int NpcFightRandomSeed = 0;

        protected int sceneID;
        protected SceneCfgDataHelper sceneCfg;
        protected SceneStageTypes sceneStage = SceneStageTypes.PREPARING;
        protected Map<long, Player> players = new Map<long, Player>();
        protected Map<long, Npc> npcs = new Map<long, Npc>();
        protected Map<long, Servant> servants = new Map<long, Servant>();
        protected Map<int, Creature> creatureInstanceIdxMap = new Map<int, Creature>();
        protected Map<sbyte, List<Creature>> campCreatures = new Map<sbyte, List<Creature>>();
        protected List<BaseObject> preparingObjs = new List<BaseObject>();
        protected SceneEventCounter eventCounter = new SceneEventCounter();
        protected NpcGenerator npcGenerator = new NpcGenerator();
        protected LocalOperationMgrGameScene localOperationMgr = new LocalOperationMgrGameScene();
        protected long hostPlayerID = 0;
        protected UserInterface.Windows.Common.HeadTipsManager headTips = null;
        private bool levelLoaded = false;
        private bool sceneLoaded = false;
        private bool objLoaded = false;
        private bool aiPaused = false;
        private LocalPlayer realLocalPlayer;

        public GameSceneBase(int sceneID, SceneCfgDataHelper sceneCfg)
        {
            this.sceneID = sceneID;
            this.sceneCfg = sceneCfg;
        }

        public SceneCfgDataHelper SceneCfg
        {
            get { return sceneCfg; }
        }

        public SceneStageTypes SceneStage
        {
            get { return sceneStage; }
        }

        public SceneEventCounter EventCounter
        {
            get { return eventCounter; }
        }

        #region IScene
        public virtual bool Initialize()
        {
            sceneStage = SceneStageTypes.PREPARING;
            npcGenerator.Init(sceneCfg.npcSpawns);
            if (AssetManager.LoadSceneWrapper(sceneCfg.data.level_name_, null, OnLevelLoaded) == AssetManager.invaildId)
            {
                OnLevelLoaded(null);
            }
            return true;
        }

        private void OnLevelLoaded(AssetEventArgs args)
        {
            if (levelLoaded || sceneStage == SceneStageTypes.EXITING)
                return;
            levelLoaded = true;
            OnSceneLoaded();
        }

        private void CreateObject(BaseObject obj)
        {
            Creature creature = obj as Creature;
            if (creature == null)
                return;
            if (creature.prefab != null)
            {
                creature.CurrScene = this;
                creature.ReEnterScene();
            }
            else
            {
                creature.Create(this);
            }
        }

        private void CheckObjLoaded()
        {
            if (objLoaded || !sceneLoaded || preparingObjs.Count > 0)
                return;
            objLoaded = true;
            OnObjLoaded();
            OnEffectsLoaded();
            if (sceneStage == SceneStageTypes.PREPARING)
                OnStartGame();
        }

        public virtual void Update()
        {
            if (!levelLoaded)
                return;
            List<Creature> creatures = GetCreatures();
            for (int i = 0; i < creatures.Count; ++i)
                creatures[i].OnUpdate();
            List<long> removed = new List<long>();
            npcs.Begin();
            while (npcs.Next())
            {
                if (npcs.Value.RemoveFlag && npcs.Value.IsDead && !npcs.Value.Active)
                    removed.Add(npcs.Key);
            }
            for (int i = 0; i < removed.Count; ++i)
                RemoveNpc(removed[i]);
        }

        /// <summary>
        /// Leaves the scene: the local player goes on to the next scene through handler, every
        /// other object is destroyed.
        /// </summary>
        public virtual bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID)
        {
            sceneStage = SceneStageTypes.EXITING;
            List<BaseObject> kept = new List<BaseObject>();
            LocalPlayer player = GetRealLocalPlayer();
            List<long> ids = new List<long>(players.Keys);
            for (int i = 0; i < ids.Count; ++i)
            {
                Player p = players[ids[i]];
                if (p == player)
                {
                    players.Remove(ids[i]);
                    RemoveObjectCampIndex(p);
                    p.DieEvent -= OnCreatureDie;
                    p.DieTimeOutEvent -= OnCreatureDieTimeOut;
                    RemoveLocalPlayerServant(player);
                    p.CurrScene = null;
                    kept.Add(p);
                }
                else
                {
                    RemovePlayer(ids[i]);
                }
            }
            List<long> servantIds = new List<long>(servants.Keys);
            for (int i = 0; i < servantIds.Count; ++i)
                RemoveServant(servantIds[i]);
            List<long> npcIds = new List<long>(npcs.Keys);
            for (int i = 0; i < npcIds.Count; ++i)
                RemoveNpc(npcIds[i]);
            for (int i = 0; i < preparingObjs.Count; ++i)
            {
                if (preparingObjs[i] is Creature && !kept.Contains(preparingObjs[i]))
                    ((Creature)preparingObjs[i]).Destroy();
            }
            preparingObjs.Clear();
            if (handler != null)
                handler(kept);
            return true;
        }

        public bool ShowWaitRspPanel(bool flag)
        {
            return ShowWaitRspPanel(flag, 0.0f, null);
        }

        public bool ShowWaitRspPanel(bool flag, float delaytime)
        {
            return ShowWaitRspPanel(flag, delaytime, null);
        }

        /// <summary>
        /// Shows or hides the waiting panel while the scene waits for the server.
        /// </summary>
        public virtual bool ShowWaitRspPanel(bool flag, float delaytime, string message)
        {
            if (flag)
                UIHelper.WaitConnecting(delaytime);
            else
                UIHelper.StopConnectWatting();
            return true;
        }

        public virtual void RequestReconnect(string message)
        {
            UIHelper.ConnectingDialog(message, ReConnect, ReturnLogin);
        }

        public void ReConnect()
        {
            GameServer.Instance.ReConnect();
        }

        /// <summary>
        /// Back to the start: in local mode the local scene is entered again; online the session
        /// is closed, the local player goes with the scene left and the login begins anew, as at
        /// the start.
        /// </summary>
        public virtual void ReturnLogin()
        {
            if (LocalPlayerCfgHelper.Instance.localMode)
            {
                World.Instance.ChangeScene(LocalPlayerCfgHelper.Instance.localModeSceneNo);
                return;
            }
            GameServer.Instance.Close();
            World.Instance.RealLocalPlayer = null;
            World.Instance.Login();
        }

        public virtual void OnPrevSceneHasPrepareingObjs(List<BaseObject> objs)
        {
            for (int i = 0; i < objs.Count; ++i)
                AddPreparingOjbect(objs[i]);
        }

        public virtual void OnReuseSessionFailed()
        {
            ReturnLogin();
        }
        #endregion

        #region 加载过程
        /// <summary>
        /// The level is loaded: the scene's objects are created (a scene that waits for the server
        /// to tell it its objects calls this once it knows them).
        /// </summary>
        public virtual void OnSceneLoaded()
        {
            sceneLoaded = true;
            List<BaseObject> objs = new List<BaseObject>(preparingObjs);
            for (int i = 0; i < objs.Count; ++i)
                CreateObject(objs[i]);
            CheckObjLoaded();
        }

        public virtual void OnObjLoaded()
        {
        }

        public virtual void OnEffectsLoaded()
        {
        }

        /// <summary>
        /// The game starts: the scene's stage is GAME and the server hears the scene is ready.
        /// </summary>
        protected virtual void OnStartGame()
        {
            sceneStage = SceneStageTypes.GAME;
            LocalPlayer player = GetRealLocalPlayer();
            if (player != null && !LocalPlayerCfgHelper.Instance.localMode)
                GameServer.Instance.SendSceneInitComplete(sceneID, player.PlayerData.id_, player.PlayerData.account_id_);
        }
        #endregion

        #region 对象管理
        /// <summary>
        /// An object to create in this scene; it is created once the level is loaded.
        /// </summary>
        public virtual void AddPreparingOjbect(BaseObject obj)
        {
            if (preparingObjs.Contains(obj))
                return;
            preparingObjs.Add(obj);
            if (obj is LocalPlayer)
                realLocalPlayer = (LocalPlayer)obj;
            if (sceneLoaded)
                CreateObject(obj);
        }

        private void OnObjectReady(BaseObject obj)
        {
            preparingObjs.Remove(obj);
            Creature creature = obj as Creature;
            if (creature != null)
            {
                creatureInstanceIdxMap[creature.GetInstanceID()] = creature;
                if (creature.aiComponent != null && !(creature is LocalServant))
                    creature.aiComponent.paused = aiPaused;
                creature.DieEvent -= OnCreatureDie;
                creature.DieEvent += OnCreatureDie;
                creature.DieTimeOutEvent -= OnCreatureDieTimeOut;
                creature.DieTimeOutEvent += OnCreatureDieTimeOut;
                creature.ActiveEvent -= OnObjectActive;
                creature.ActiveEvent += OnObjectActive;
            }
            CheckObjLoaded();
        }

        public void AddPlayer(Player player)
        {
            bool added;
            if (player is LocalPlayer)
                added = DoAddPlayer((LocalPlayer)player);
            else
                added = DoAddPlayer((OtherPlayer)player);
            if (added)
                OnObjectReady(player);
        }

        public void AddNpc(Npc npc)
        {
            if (DoAddNpc(npc))
                OnObjectReady(npc);
        }

        public void AddServant(Servant servant)
        {
            bool added;
            if (servant is LocalServant)
                added = DoAddServant((LocalServant)servant);
            else if (servant is OfflineServant)
                added = DoAddServant((OfflineServant)servant);
            else
                added = DoAddServant((OtherServant)servant);
            if (!added)
                return;
            servant.Show(servant.Active);
            OnObjectReady(servant);
        }

        protected virtual bool DoAddPlayer(LocalPlayer player)
        {
            realLocalPlayer = player;
            players[player.CreatureData.id_] = player;
            SetObjectCampIndex(player);
            return true;
        }

        protected virtual bool DoAddPlayer(OtherPlayer player)
        {
            players[player.CreatureData.id_] = player;
            SetObjectCampIndex(player);
            return true;
        }

        protected virtual bool DoAddServant(LocalServant servant)
        {
            servants[servant.CreatureData.id_] = servant;
            RegToLocalOperationListenner(servant);
            return true;
        }

        protected virtual bool DoAddServant(OtherServant servant)
        {
            servants[servant.CreatureData.id_] = servant;
            return true;
        }

        /// <summary>
        /// An offline servant is another player's servant played here by AI.
        /// </summary>
        protected virtual bool DoAddServant(OfflineServant servant)
        {
            return DoAddServant((OtherServant)servant);
        }

        protected virtual bool DoAddNpc(Npc npc)
        {
            npcs[npc.CreatureData.id_] = npc;
            SetObjectCampIndex(npc);
            return true;
        }

        /// <summary>
        /// A local creature's operations (skills) are told to the server through the scene.
        /// </summary>
        protected virtual void RegToLocalOperationListenner(Creature creature)
        {
            creature.SkillSyncer = localOperationMgr;
        }

        protected virtual void RemovePlayer(long id)
        {
            Player player = GetPlayer(id);
            if (player == null)
                return;
            players.Remove(id);
            RemoveObjectCampIndex(player);
            player.Destroy();
        }

        public void RemoveServant(long id)
        {
            Servant servant = GetServant(id);
            if (servant == null)
                return;
            servants.Remove(id);
            creatureInstanceIdxMap.Remove(servant.GetInstanceID());
            RemoveObjectCampIndex(servant);
            servant.DieEvent -= OnCreatureDie;
            servant.DieTimeOutEvent -= OnCreatureDieTimeOut;
            servant.Destroy();
        }

        public void RemoveNpc(long id)
        {
            Npc npc;
            if (!npcs.TryGetValue(id, out npc))
                return;
            npcs.Remove(id);
            creatureInstanceIdxMap.Remove(npc.GetInstanceID());
            RemoveObjectCampIndex(npc);
            npc.DieEvent -= OnCreatureDie;
            npc.DieTimeOutEvent -= OnCreatureDieTimeOut;
            npc.Destroy();
        }

        public virtual void CreateLocalPlayerServant(LocalPlayer player)
        {
        }

        public virtual void RemoveLocalPlayerServant(LocalPlayer player)
        {
        }

        public virtual void CreateOtherPlayerServants(OtherPlayer player)
        {
        }

        public virtual void RemoveOtherPlayerServants(OtherPlayer player)
        {
        }

        /// <summary>
        /// Creates the NPCs of a spawn batch of the scene's table.
        /// </summary>
        public void CreateNpcByBatch(int batchID)
        {
            List<NpcSpawnCfg> spawns = sceneCfg.GetBatch(batchID);
            for (int i = 0; i < spawns.Count; ++i)
            {
                NpcSpawnCfg cfg = spawns[i];
                NpcClassData classData = NpcCfgHelper.Instance.Get(cfg.class_id_);
                if (classData == null)
                    continue;
                Npc npc = npcGenerator.CreateNpcByData(CountSkillEffects, classData, cfg);
                if (npc != null)
                    AddPreparingOjbect(npc);
            }
        }

        /// <summary>
        /// Creates the scene's traps and teleporters.
        /// </summary>
        public void CreateTraps()
        {
            Map<int, TrapCfgHelper>.Enumerator iter = sceneCfg.trapCfgs.GetEnumerator();
            while (iter.MoveNext())
            {
                Trap trap = npcGenerator.CreateTrap(iter.Current.Value);
                if (trap != null)
                    AddPreparingOjbect(trap);
            }
        }

        /// <summary>
        /// Readies a new NPC's AI and skills from its AI config and skill pool.
        /// </summary>
        public void CountSkillEffects(Npc npc, short orgID, AiCfgDataHelper aiCfg, List<short> skillPool)
        {
            if (aiCfg != null && npc.CreatureData.ai_id_ == 0)
                npc.CreatureData.ai_id_ = aiCfg.data.id_;
        }

        public Player GetPlayer(long id)
        {
            Player player = null;
            players.TryGetValue(id, out player);
            return player;
        }

        public Servant GetServant(long id)
        {
            Servant servant = null;
            servants.TryGetValue(id, out servant);
            return servant;
        }

        public LocalServant GetLocalServant(long id)
        {
            return GetServant(id) as LocalServant;
        }

        public OtherServant GetOtherServant(long id)
        {
            return GetServant(id) as OtherServant;
        }

        public Npc GetNpc(long id)
        {
            Npc npc = null;
            npcs.TryGetValue(id, out npc);
            return npc;
        }

        public List<Npc> GetNpcs(short classID)
        {
            List<Npc> result = new List<Npc>();
            npcs.Begin();
            while (npcs.Next())
            {
                if (NpcIDPolicy.GetClassID(npcs.Key) == classID)
                    result.Add(npcs.Value);
            }
            return result.Count == 0 ? null : result;
        }

        public List<Creature> GetCreatures()
        {
            List<Creature> result = new List<Creature>();
            players.Begin();
            while (players.Next())
                result.Add(players.Value);
            servants.Begin();
            while (servants.Next())
                result.Add(servants.Value);
            npcs.Begin();
            while (npcs.Next())
                result.Add(npcs.Value);
            return result;
        }

        public LocalPlayer GetRealLocalPlayer()
        {
            return realLocalPlayer;
        }

        public virtual LocalServant GetActivedServant()
        {
            LocalPlayer player = GetRealLocalPlayer();
            return player == null ? null : player.CurrServant as LocalServant;
        }

        public void ForEachNpc(ForEachCreatureHandler handler)
        {
            List<Npc> list = new List<Npc>();
            npcs.Begin();
            while (npcs.Next())
                list.Add(npcs.Value);
            for (int i = 0; i < list.Count; ++i)
                handler(list[i]);
        }

        /// <summary>
        /// Calls handler for each live enemy of creature within range of it, nearest first.
        /// </summary>
        public void ForEachEnemy(Creature creature, float range, ForEachCreatureHandler handler)
        {
            List<Creature> enemies = new List<Creature>();
            List<Creature> creatures = GetCreatures();
            for (int i = 0; i < creatures.Count; ++i)
            {
                Creature target = creatures[i];
                if (target == creature || !target.Active || target.IsDead || !target.IsValidTarget() || !target.IsShow)
                    continue;
                if ((target.Pos - creature.Pos).sqrMagnitude > range * range || !creature.IsEnemy(target))
                    continue;
                enemies.Add(target);
            }
            enemies.Sort((a, b) => (a.Pos - creature.Pos).sqrMagnitude.CompareTo((b.Pos - creature.Pos).sqrMagnitude));
            for (int i = 0; i < enemies.Count; ++i)
                handler(enemies[i]);
        }

        public void SetObjectCampIndex(Creature creature)
        {
            List<Creature> list;
            sbyte camp = creature.CreatureData.camp_;
            if (!campCreatures.TryGetValue(camp, out list))
            {
                list = new List<Creature>();
                campCreatures[camp] = list;
            }
            if (!list.Contains(creature))
                list.Add(creature);
        }

        public void RemoveObjectCampIndex(Creature creature)
        {
            List<Creature> list;
            if (campCreatures.TryGetValue(creature.CreatureData.camp_, out list))
                list.Remove(creature);
        }

        /// <summary>
        /// The head tips (names, HP bars) over the creatures, kept by the HUD of a scene that shows
        /// them; null in a scene that shows none.
        /// </summary>
        public UserInterface.Windows.Common.HeadTipsManager GetHeadTips()
        {
            return headTips;
        }

        /// <summary>
        /// An achievement the scene grants: one more on the local player's achievement track.
        /// </summary>
        public void GotAchievement(GameCommon.AchievementTypes type)
        {
            LocalPlayer player = GetRealLocalPlayer();
            if (player != null)
                player.UpdateAchievementTrackData((long)type, 1);
        }

        public void SetHostPlayer(long playerID)
        {
            hostPlayerID = playerID;
        }

        /// <summary>
        /// Stops (or lets go on) the AI of every creature but the local servants.
        /// </summary>
        public void PauseAi(bool pause)
        {
            aiPaused = pause;
            List<Creature> creatures = GetCreatures();
            for (int i = 0; i < creatures.Count; ++i)
            {
                if (!(creatures[i] is LocalServant) && creatures[i].aiComponent != null)
                    creatures[i].aiComponent.paused = pause;
            }
        }

        public short GetSceneNo()
        {
            return SceneIDPolicy.GetSceneNo(sceneID);
        }

        public SceneTypes GetSceneType()
        {
            return (SceneTypes)sceneCfg.data.type_;
        }

        public SceneStageTypes GetSceneStage()
        {
            return sceneStage;
        }

        public virtual int GenBulletID()
        {
            return ++bulletIDBase;
        }

        /// <summary>
        /// Whether a change of the player's data came from what this scene does.
        /// </summary>
        public bool CheckDataChangeReasons(DataChangeReasons reason)
        {
            return sceneStage == SceneStageTypes.GAME;
        }

        /// <summary>
        /// A teleporter's place toward another scene.
        /// </summary>
        public bool GetTransportPos(short sceneNo, ref Vector3 pos)
        {
            Map<int, TrapCfgHelper>.Enumerator iter = sceneCfg.trapCfgs.GetEnumerator();
            while (iter.MoveNext())
            {
                TrapCfgData data = iter.Current.Value.data;
                if (data.dest_scene_no_ == sceneNo)
                {
                    pos = new Vector3((float)data.pt_.x_ / 100f, 0, (float)data.pt_.y_ / 100f);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The scenes to pass through on the way to sceneNo: the first teleporter's scene.
        /// </summary>
        public List<short> GetDestSceneWay(short sceneNo)
        {
            List<short> way = new List<short>();
            Map<int, TrapCfgHelper>.Enumerator iter = sceneCfg.trapCfgs.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.data.dest_scene_no_ != 0)
                {
                    way.Add(iter.Current.Value.data.dest_scene_no_);
                    break;
                }
            }
            way.Add(sceneNo);
            return way;
        }

        /// <summary>
        /// The level-up result (结算) of the player, shown by the town; other scenes keep it for
        /// later through UiEnvData.IsShowLevelUp.
        /// </summary>
        public virtual void OpenLevelUpPanel(bool isLevelUpSuccess)
        {
        }

        public virtual void ChangeScene(short sceneNo)
        {
            World.Instance.ChangeScene(sceneNo);
        }

        public virtual void ChangeScene(short sceneNo, int x, int y, double dir)
        {
            World.Instance.ChangeScene(sceneNo);
        }

        /// <summary>
        /// A skill operation opened for the current servant's skill: the player goes to its
        /// training scene, when the scene is one of the config.
        /// </summary>
        public virtual void OnOpenSkillOp(int skillID, sbyte opType, int trainSceneNo)
        {
            DebugHelper.Log("GameSceneBase: skill op " + opType + " opened for skill " + skillID + ", training scene " + trainSceneNo);
            if (trainSceneNo != 0 && SceneCfgHelper.Instance.Get((short)trainSceneNo) != null)
                ChangeScene((short)trainSceneNo);
        }
        #endregion

        #region 战斗与事件
        public virtual EnemyResult IsEnemy(Creature creature, Creature target)
        {
            return EnemyResult.UNKNOWN;
        }

        public virtual void OnPickNpc(Npc npc, Creature picker)
        {
        }

        public virtual void OnTaskComplete(Player player, short taskId)
        {
        }

        public virtual void DoSwitchServant(Player player, long guid)
        {
            if (player is LocalPlayer)
                OnSwitchLocalServant(guid);
        }

        protected virtual void OnSwitchLocalServant(long guid)
        {
        }

        public virtual void DoSummonServant(Servant existServant, long servantGuid, Vector3 targetPos)
        {
            if (existServant is LocalServant)
                OnSummonLocalServant(existServant, servantGuid, targetPos);
        }

        protected virtual void OnSummonLocalServant(Servant servant, long guid, Vector3 targetPos)
        {
        }

        public virtual void OnPlayUltSkill(Creature creature)
        {
        }

        public virtual void OnSwitchSkillEnd(Creature creature)
        {
        }

        public virtual void OnSkillStageChange(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, EventDataList eventDataLst)
        {
        }

        public virtual void OnSkillStorePowerBegin(Creature creature, double duration)
        {
        }

        public virtual void OnSkillStorePowerLevel(Creature creature, int level)
        {
        }

        public virtual void OnSkillStorePowerEnd(Creature creature)
        {
        }

        public virtual void OnAngerValChange(Creature creature, int totalAngerVal, double duration)
        {
        }

        /// <summary>
        /// Applies a skill's hit results to its target.
        /// </summary>
        public void OnSkillHit(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, SkillLevelDataHelper levelData, Creature target, EventDataList results)
        {
            localOperationMgr.OnSkillHit(creature, cfgData, stageData, skillLevel, levelData, target, results);
        }

        public virtual void OnObjectActive(BaseObject obj, bool isActive)
        {
        }

        /// <summary>
        /// A creature of the scene was killed; the scene decides how it dies.
        /// </summary>
        public virtual void OnCreatureDie(Creature creature, BaseObjectInfo killer)
        {
            if (creature is LocalServant)
                OnLocalServantDie((LocalServant)creature, killer);
            else if (creature is OtherServant)
                OnOtherServantDie((OtherServant)creature, killer);
            else if (creature is Npc)
            {
                ++eventCounter.KillCount;
                short classID = NpcIDPolicy.GetClassID(creature.CreatureData.id_);
                int count = 0;
                eventCounter.KillCountByClass.TryGetValue(classID, out count);
                eventCounter.KillCountByClass[classID] = count + 1;
                OnNpcDie((Npc)creature, killer);
            }
        }

        protected virtual void OnCreatureDieTimeOut(Creature creature, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            if (!creature.IsDead)
                OnCreatureRespawn(creature, respawnType, recoveryType);
        }

        /// <summary>
        /// A dead creature is revived: it comes back where the respawn type says with the HP its
        /// recovery type gives; a servant that isn't its owner's current one stays out of sight,
        /// as before it died. A creature already back (its own time ran out) is left as it is.
        /// </summary>
        public virtual void OnCreatureRespawn(Creature creature, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            if (!creature.IsDead)
                return;
            bool active = creature.Active;
            creature.DoDieTimeOut(respawnType, recoveryType);
            if (creature is Servant && !active)
            {
                creature.Active = false;
                creature.Show(false);
            }
        }

        /// <summary>
        /// A servant dies until it is revived.
        /// </summary>
        protected virtual void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            servant.DoDie(killer, float.MaxValue, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_FULL);
        }

        protected virtual void OnOtherServantDie(OtherServant servant, BaseObjectInfo killer)
        {
            servant.DoDie(killer, float.MaxValue, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_FULL);
        }

        /// <summary>
        /// An NPC dies by its own rule: removed, or back after its respawn delay.
        /// </summary>
        protected virtual void OnNpcDie(Npc npc, BaseObjectInfo killer)
        {
            npc.DoDie(killer);
        }

        public virtual void OnMissionReward(SceneMissionReward rewardData)
        {
        }

        public virtual void AttrChangeShowCharacter(Vector3 pos, sbyte type, bool increase)
        {
        }

        public virtual void BuffOnPassiveShowCharacter(Creature creature, Creature other, ClientBuffData buff)
        {
        }
        #endregion
    }
}
