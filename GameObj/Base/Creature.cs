/*
 * Scene objects whose model may arrive later: BaseObject keeps place, facing and visibility until
 * Transform and prefab exist, then forwards them to the model. Creature.Create runs Init, which
 * asks the asset code for the model; OnModel then adds the Unity components and calls
 * OnAssetLoaded, InitLogicComponents and OnInitComplete in that order before the object counts as
 * ready. OnUpdate waits for that, then runs either the death countdown or the skill, move and AI
 * components. Death runs Kill, DieEvent or DoDie, diePolicy, the countdown, then OnDieTimeOut,
 * where RemoveFlag chooses removal over respawn.
 */
using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using EngineCommon.Components;
using GameCommon;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using GameObj.SyncBehavior;
using UnityEngine;

namespace GameObj
{
    /// <summary>
    /// 场景对象基类：its model, place, scene, and whether it is active and shown.
    /// </summary>
    public class BaseObject
    {
        /// <summary>
        /// The loaded model, with Transform its transform; both are set together in OnModel and
        /// both are null before the model arrives and after Destroy.
        /// </summary>
        public GameObject prefab;
        public Transform Transform;
        public IGameScene CurrScene;
        /// <summary>
        /// Set by Destroy or a die policy; a model that finishes loading while it is set is
        /// destroyed at once, and OnDieTimeOut hides the creature instead of respawning it.
        /// </summary>
        public bool RemoveFlag = false;
        /// <summary>
        /// Becomes true only at the end of OnModel, after the logic components exist; OnUpdate and
        /// IsReady check it so that nothing touches the components earlier.
        /// </summary>
        protected bool isObjectReady = false;
        protected bool isActive = true;
        protected bool isShow = true;
        protected bool showModified = false;
        /// <summary>
        /// Cached place and facing, used while Transform is null so that Init can set them before
        /// the model is loaded.
        /// </summary>
        private Vector3 pos;
        private Vector3 direction = Vector3.forward;
        private static int instanceIDBase = 0;
        /// <summary>
        /// Counts up across every BaseObject made, so the first object gets 1 and each later one
        /// the next number.
        /// </summary>
        private readonly int instanceID = ++instanceIDBase;

        /// <summary>
        /// Raised when the object is activated or deactivated.
        /// </summary>
        public event ActiveHandler ActiveEvent;

        public int GetInstanceID()
        {
            return instanceID;
        }

        /// <summary>
        /// Where the object stands; its model's place once it has one.
        /// </summary>
        public Vector3 Pos
        {
            // Before a model exists the cached value answers; afterwards the transform's position,
            // so a model moved elsewhere is what Pos reports.
            get { return Transform != null ? Transform.position : pos; }
            set
            {
                // The cache is written even when a model exists, so it stays current if the model
                // is later dropped by Destroy.
                pos = value;
                if (Transform != null)
                    Transform.position = value;
            }
        }

        /// <summary>
        /// The way the object faces, on the ground plane.
        /// </summary>
        public Vector3 Direction
        {
            get { return Transform != null ? Transform.forward : direction; }
            set
            {
                direction = value;
                // A zero vector is kept in the cache but never given to LookRotation, which needs
                // a non-zero direction.
                if (Transform != null && value != Vector3.zero)
                    Transform.rotation = Quaternion.LookRotation(value);
            }
        }

        public bool Active
        {
            get { return isActive; }
            set
            {
                // Listeners hear only real changes; setting the same value twice raises
                // ActiveEvent once.
                if (isActive == value)
                    return;
                isActive = value;
                if (ActiveEvent != null)
                    ActiveEvent(this, value);
            }
        }

        public bool IsShow
        {
            get { return isShow; }
        }

        public virtual void Show(bool show)
        {
            if (isShow == show)
                return;
            // When the model isn't loaded yet only the flag changes; OnModel reads it and hides
            // the new model if it is false.
            isShow = show;
            showModified = true;
            if (prefab != null)
                prefab.SetActive(show);
        }

        public virtual void OnUpdate()
        {
        }

        /// <summary>
        /// The ground under a place: where a ray down from above it meets the terrain, else the
        /// place itself.
        /// </summary>
        public static bool PickTerrainPos(Vector3 pos, out Vector3 result)
        {
            RaycastHit hit;
            // The ray starts 100 units above the place and returns the first collider it meets
            // going down; with nothing below, result is the place itself and the answer is false.
            if (Physics.Raycast(pos + Vector3.up * 100f, Vector3.down, out hit))
            {
                result = hit.point;
                return true;
            }
            result = pos;
            return false;
        }

        public virtual void Destroy()
        {
            // Object here is UnityEngine.Object, so the model's GameObject is removed from the
            // scene; the references are then cleared so Pos and Direction fall back to the caches.
            if (prefab != null)
                Object.Destroy(prefab);
            prefab = null;
            Transform = null;
            CurrScene = null;
            // Clearing readiness stops OnUpdate from touching components after destruction.
            isObjectReady = false;
        }
    }

    /// <summary>
    /// 生物：a scene object with data, a model, components (AI, skills, buffs, move, weapons)
    /// and the life cycle init → asset loaded → logic components → init complete → update → die /
    /// respawn. Subclasses (Player, Npc, Servant) fill in the configs and the scene calls.
    /// </summary>
    public class Creature : BaseObject
    {
        /// <summary>
        /// The creature's live data: HP, attack, defence, place, camp, AI id; death, respawn and
        /// attribute changes all write to it directly.
        /// </summary>
        protected CreatureInfo creatureData;
        public double atkFloat = 0;
        public string skinPath = null;
        protected RoleResCfgData roleResCfgData;
        public AnimationComponent animation;
        public WeaponComponent weaponComponent;
        public AiComponent aiComponent;
        public SkillComponent skillComponent;
        public BuffComponent buffComponent;
        public PhysicsComponent physics;
        public DataComponent dataComponent;
        public MoveComponent moveComponent;
        public EffectComponent Effection;
        public ISkillSyncer SkillSyncer;
        /// <summary>
        /// The creatures whose places follow this one's.
        /// </summary>
        public List<Creature> PosSyncToCreature = new List<Creature>();
        public event DieHandler DieEvent;
        public event DieTimeOutHandler DieTimeOutEvent;
        /// <summary>
        /// What runs when the creature dies; null lets the subclass's own rule stand alone.
        /// </summary>
        public DiePolicy diePolicy;
        public bool ShowDataDirty = false;
        public double IdleSpeed = 1;
        public double FightSpeed = 1;
        public double DataSpeed = 1;
        public int WeaponResIDLeft = 0;
        public int WeaponResIDRight = 0;
        public int StorePowerLevel = 0;
        public byte AllowDeadType = 0;
        public int GameState = 0;
        protected int angerVal = 0;
        protected short mp = 0;
        protected MoveTargetInfo moveTargetInfo = new MoveTargetInfo();
        protected List<LimitTypes> limits = new List<LimitTypes>();
        protected BatiLevel batiLevel = BatiLevel.NONE;
        /// <summary>
        /// Seconds left of the death countdown; -1 (any negative) means no countdown is running,
        /// and 0 or more means the creature is waiting in OnUpdate for OnDieTimeOut.
        /// </summary>
        private float dieTimeOut = -1;
        private RespawnTypes dieRespawnType;
        private RespawnRecoveryTypes dieRecoveryType;
        /// <summary>
        /// One generator shared by all creatures, used by GetRandom.
        /// </summary>
        private static System.Random random = new System.Random();

        public Creature(CreatureInfo data)
        {
            creatureData = data;
            // Without a scene-set policy, death marks the creature for removal once its countdown
            // ends.
            diePolicy = DefaultDiePolicy;
        }

        public CreatureInfo CreatureData
        {
            get { return creatureData; }
        }

        public RoleResCfgData RoleResData
        {
            get
            {
                // Loaded on first use; if InitResCfg leaves it null, GetResID answers 0.
                if (roleResCfgData == null)
                    InitResCfg();
                return roleResCfgData;
            }
        }

        public AnimationComponent Animation
        {
            get { return animation; }
        }

        public int PlayingSkillID
        {
            get { return skillComponent == null ? 0 : skillComponent.PlayingSkillID; }
        }

        public SkillCfgDataHelper PlayingSkill
        {
            get { return skillComponent == null ? null : skillComponent.PlayingSkill; }
        }

        public bool IsDead
        {
            // HP of 0 or less counts as dead, so a creature created with no HP is never ready.
            get { return creatureData.hp_ <= 0; }
        }

        public bool IsAlive()
        {
            return !IsDead;
        }

        #region 生命周期
        /// <summary>
        /// Puts the creature into a scene and starts its init; the model loads through the asset
        /// code and the rest of the init follows when it arrives.
        /// </summary>
        public bool Create(IGameScene scene)
        {
            CurrScene = scene;
            // The model may load later, so true only means the load has started; readiness comes
            // from IsReady.
            return Init();
        }

        protected virtual bool Init()
        {
            // Runs before skinPath is read, so anything an override sets up is in place for the
            // load below.
            InitResCfg();
            Pos = ScenePos(creatureData.pos_);
            // direction_ is taken as an angle in radians measured from +z toward +x: 0 faces
            // (0,0,1), and π/2 faces about (1,0,0).
            Direction = new Vector3((float)System.Math.Sin(creatureData.direction_), 0, (float)System.Math.Cos(creatureData.direction_));
            if (string.IsNullOrEmpty(skinPath) ||
                AssetManager.LoadObjectWrapper(skinPath, 1, null, OnModelLoaded) == AssetManager.invaildId)
            {
                // With no skin, or a load the asset code refuses, an empty GameObject stands in
                // and OnModel runs now, inside Create, rather than in a later callback.
                OnModel(new GameObject());
            }
            return true;
        }

        private void OnModelLoaded(AssetEventArgs args)
        {
            GameObject model = args.result as GameObject;
            if (model == null)
            {
                DebugHelper.LogWarning("模型加载失败:" + skinPath);
                // A failed load still completes the init chain with an empty model, so the
                // creature becomes ready without visuals.
                model = new GameObject();
            }
            OnModel(model);
        }

        private void OnModel(GameObject model)
        {
            // The creature was destroyed while its model was loading; the model is discarded and
            // no init step runs.
            if (RemoveFlag)
            {
                Object.Destroy(model);
                return;
            }
            // Read before Transform is set, so these are the cached values from Init; writing them
            // back after moves the new model to that place and facing.
            Vector3 pos = Pos;
            Vector3 dir = Direction;
            prefab = model;
            Transform = model.transform;
            Pos = pos;
            Direction = dir;
            animation = model.GetComponent<AnimationComponent>();
            if (animation == null)
                animation = model.AddComponent<AnimationComponent>();
            weaponComponent = model.GetComponent<WeaponComponent>();
            if (weaponComponent == null)
                weaponComponent = model.AddComponent<WeaponComponent>();
            physics = model.GetComponent<PhysicsComponent>();
            if (physics == null)
                physics = model.AddComponent<PhysicsComponent>();
            Effection = model.GetComponent<EffectComponent>();
            if (Effection == null)
                Effection = model.AddComponent<EffectComponent>();
            // Subclass hooks run in this order: the model's assets first, then the logic
            // components, and OnInitComplete only once isObjectReady is true.
            OnAssetLoaded();
            InitLogicComponents();
            isObjectReady = true;
            if (!isShow)
                model.SetActive(false);
            OnInitComplete();
        }

        protected virtual void InitResCfg()
        {
        }

        protected virtual void OnAssetLoaded()
        {
        }

        protected virtual void InitLogicComponents()
        {
            // A data component already present is kept; the AI, skill, buff and move components
            // are made anew each time this runs.
            if (dataComponent == null)
            {
                dataComponent = new DataComponent();
                dataComponent.Init(this);
            }
            aiComponent = new AiComponent(creatureData.ai_id_);
            skillComponent = new SkillComponent();
            buffComponent = new BuffComponent();
            moveComponent = new MoveComponent();
        }

        protected virtual void OnInitComplete()
        {
        }

        public virtual void ReEnterScene()
        {
        }

        public virtual bool IsReady()
        {
            return isObjectReady && isActive && !IsDead;
        }

        public virtual int GetResID()
        {
            return RoleResData == null ? 0 : RoleResData.res_id_;
        }

        /// <summary>
        /// The scene calls this each frame: skills, moves, AI and the death timer go on.
        /// </summary>
        public override void OnUpdate()
        {
            if (!isObjectReady)
                return;
            float deltaTime = Time.deltaTime;
            if (dieTimeOut >= 0)
            {
                // Counts down by frame time; the frame that takes it below 0 calls OnDieTimeOut,
                // and every frame of the countdown returns early so skills, moves and AI stay
                // stopped.
                dieTimeOut -= deltaTime;
                if (dieTimeOut < 0)
                    OnDieTimeOut(dieRespawnType, dieRecoveryType);
                return;
            }
            if (!isActive)
                return;
            skillComponent.Update(this, deltaTime);
            moveComponent.Update(this, deltaTime);
            aiComponent.Update(this, deltaTime);
        }

        public override void Destroy()
        {
            // Set before the base clears the model, so a model still loading is destroyed when it
            // arrives.
            RemoveFlag = true;
            base.Destroy();
        }

        public void EnterGameState(int state)
        {
            GameState = state;
        }
        #endregion

        #region 敌我
        public virtual bool IsEnemy(Creature target)
        {
            if (CurrScene != null)
            {
                // The scene's answer wins unless it is UNKNOWN; only then do different camps mean
                // enemies.
                EnemyResult result = CurrScene.IsEnemy(this, target);
                if (result != EnemyResult.UNKNOWN)
                    return result == EnemyResult.IS_ENEMY;
            }
            return target.creatureData.camp_ != creatureData.camp_;
        }

        public virtual bool IsAttackable()
        {
            // A creature under the HURT limit can't be attacked; limits added by AddLimit are
            // never removed here.
            return IsReady() && !limits.Contains(LimitTypes.HURT);
        }

        public virtual bool IsValidTarget()
        {
            return true;
        }
        #endregion

        #region 属性
        /// <summary>
        /// Adds to an attribute a value and a rate in ten-thousandths: ATK, DEF and HP (max HP,
        /// and HP by the same amount).
        /// </summary>
        public void AddAttrChange(sbyte attrType, int value, int rate)
        {
            switch ((AttrTypes)attrType)
            {
                case AttrTypes.ATTR_ATK:
                    // The product is taken in long so a large value times a rate can't overflow
                    // int before dividing; with atk 1000, value 50 and rate 2000, atk becomes 1000
                    // + 50 + 200 = 1250.
                    creatureData.atk_ += value + (int)((long)creatureData.atk_ * rate / 10000);
                    break;
                case AttrTypes.ATTR_DEF:
                    creatureData.def_ += value + (int)((long)creatureData.def_ * rate / 10000);
                    break;
                case AttrTypes.ATTR_HP:
                    // The rate is of max HP, and current HP moves by the same amount: max 5000,
                    // value 0, rate 1000 gives a change of 500, so max becomes 5500 and HP rises
                    // by 500 too.
                    int change = value + (int)((long)creatureData.max_hp_ * rate / 10000);
                    creatureData.max_hp_ += change;
                    creatureData.hp_ += change;
                    break;
            }
            // Marks the data for display after every call, even for an attribute type the switch
            // ignores.
            ShowDataDirty = true;
        }

        public void SetHp(int hp)
        {
            // Kept within 0 and max HP; setting 0 here doesn't start death, which goes through
            // Kill or DoDie.
            creatureData.hp_ = Mathf.Clamp(hp, 0, creatureData.max_hp_);
            ShowDataDirty = true;
        }

        public void AddLimit(LimitTypes limit)
        {
            if (!limits.Contains(limit))
                limits.Add(limit);
        }

        public void AddBaTi(BatiLevel level)
        {
            batiLevel = level;
        }

        public virtual int GetTotalAngerVal()
        {
            return angerVal;
        }

        public virtual void SetTotalAngerVal(int val, double duration)
        {
            angerVal = val;
            // The scene is told of the new total with a duration; without a scene only the value
            // is stored.
            if (CurrScene != null)
                CurrScene.OnAngerValChange(this, val, duration);
        }

        public virtual short GetMP()
        {
            return mp;
        }

        public virtual void ChangeMP(int val)
        {
            // MP never goes below 0: with mp 5, ChangeMP(-8) leaves 0.
            mp = (short)Mathf.Max(0, mp + val);
        }

        public virtual short GetRandom()
        {
            // Next with an upper bound returns 0 up to short.MaxValue - 1, so the result always
            // fits a non-negative short.
            return (short)random.Next(short.MaxValue);
        }
        #endregion

        #region 技能
        public virtual double InitSkillHitRate(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            return 1;
        }

        public virtual double InitSkillTimeRelatedVal(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            return -1;
        }

        public virtual int GetSkillLevel(int skillID)
        {
            return 1;
        }

        public virtual int GetSpawnSkill()
        {
            return 0;
        }

        /// <summary>
        /// Whether a skill may start under the creature's limits and super armour (霸体).
        /// </summary>
        public virtual bool CheckPlaySkillLimit(int skillID, int batiLevel)
        {
            return !IsDead;
        }

        /// <summary>
        /// Plays a skill by id at a level, toward a point.
        /// </summary>
        public ErrorNoDefs PlaySkill(int skillID, int skillLevel, Vector3 targetPos)
        {
            // Before the logic components exist, in the window until the model loads, no skill can
            // play.
            if (skillComponent == null)
                return ErrorNoDefs.NOT_READY_OR_USEABLE;
            SkillPlayRequest request = new SkillPlayRequest();
            ErrorNoDefs errNo = skillComponent.InitSkillPlayRequest(this, skillID, skillLevel, ref request);
            if (errNo != ErrorNoDefs.SC_OK)
                return errNo;
            // The target point is set after the request is built, so it overrides whatever
            // InitSkillPlayRequest put there.
            request.targetPos = targetPos;
            return skillComponent.PlaySkill(this, request);
        }

        /// <summary>
        /// Plays the skill of an op (click, switch, assist ...); the creatures that take ops
        /// override it.
        /// </summary>
        public virtual ErrorNoDefs PlaySkill(SkillOpTypes opType, Vector3 targetPos)
        {
            return ErrorNoDefs.SC_GOBJ_SKILL_OP_DISABLE;
        }

        /// <summary>
        /// The AI asks for the next skill to play; the default plays the AI's ready skill.
        /// </summary>
        public virtual ErrorNoDefs AiGetNextSkill(ref SkillPlayRequest request)
        {
            if (!IsReady())
                return ErrorNoDefs.NOT_READY_OR_USEABLE;
            // The AI's ready skill is copied into the caller's request only when it is enabled.
            if (aiComponent.aiReadySkill.Enable())
            {
                request = aiComponent.aiReadySkill;
                return ErrorNoDefs.SC_OK;
            }
            return ErrorNoDefs.NOT_READY_OR_USEABLE;
        }

        public virtual void ForceCancelSkill()
        {
            if (skillComponent != null)
                skillComponent.ForceCancelSkill(this, true);
        }

        public virtual void OnSkillStart(SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID, SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage)
        {
        }

        public virtual void OnSkillStageChange(SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int PlayingSkillLevel, EventDataList eventDataLst)
        {
            if (CurrScene != null)
                CurrScene.OnSkillStageChange(this, cfgData, stageData, PlayingSkillLevel, eventDataLst);
        }

        public virtual void OnSkillEndStage(SkillCfgDataHelper cfgData)
        {
        }

        public virtual void OnSkillEnd(SkillCfgDataHelper cfgData)
        {
        }

        public virtual void OnSkillOver(SkillCfgDataHelper cfgData)
        {
        }

        public virtual void OnSkillStorePowerBegin(double duration)
        {
            if (CurrScene != null)
                CurrScene.OnSkillStorePowerBegin(this, duration);
        }

        public virtual void OnSkillStorePowerLevel(int level)
        {
            if (CurrScene != null)
                CurrScene.OnSkillStorePowerLevel(this, level);
        }

        public virtual void OnSkillStorePowerEnd()
        {
            if (CurrScene != null)
                CurrScene.OnSkillStorePowerEnd(this);
        }

        /// <summary>
        /// Plays an animation stage of a skill's animation (-1 ends it).
        /// </summary>
        public void DoAnimationStage(int animID, int stage)
        {
            if (animation == null)
                return;
            // Any negative stage stops the skill animation; other stage values play animID from
            // its start, the stage number itself is not passed on.
            if (stage < 0)
                animation.StopSkill();
            else
                animation.PlaySkill(animID);
        }
        #endregion

        #region 死亡与复活
        /// <summary>
        /// The default death: the creature is removed once its time runs out.
        /// </summary>
        private void DefaultDiePolicy(Creature creature)
        {
            // Acts on this creature, not on the argument, and only marks it; the removal happens
            // in OnDieTimeOut.
            RemoveFlag = true;
        }

        /// <summary>
        /// Dies now; after timeOut seconds OnDieTimeOut decides between respawn and removal.
        /// </summary>
        public virtual void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            creatureData.hp_ = 0;
            ShowDataDirty = true;
            // Skill and movement stop first, so nothing acts while the creature lies dead.
            if (skillComponent != null)
                skillComponent.ForceCancelSkill(this, true);
            if (moveComponent != null)
                moveComponent.Stop();
            // The policy runs before the countdown is set, so a RemoveFlag it sets is what
            // OnDieTimeOut later reads.
            if (diePolicy != null)
                diePolicy(this);
            dieRespawnType = respawnType;
            dieRecoveryType = recoveryType;
            // A negative timeOut is raised to 0: the overload below passes -1, so its countdown
            // ends on the next ready update.
            dieTimeOut = Mathf.Max(0, timeOut);
        }

        /// <summary>
        /// Dies with the scene's default respawn: kept until revived (NPCs by their own rule).
        /// </summary>
        public void DoDie(BaseObjectInfo killer)
        {
            DoDie(killer, -1, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_FULL);
        }

        /// <summary>
        /// The creature's HP is gone: its scene hears it and decides how it dies (DoDie); with no
        /// scene listening it dies at once. A creature already dying isn't killed again.
        /// </summary>
        public void Kill(BaseObjectInfo killer)
        {
            // Only a creature that is dead and still counting down is skipped; a second Kill then
            // raises no second DieEvent.
            if (IsDead && dieTimeOut >= 0)
                return;
            creatureData.hp_ = 0;
            ShowDataDirty = true;
            // A DieEvent listener takes over entirely and must call DoDie itself; without one the
            // default DoDie runs.
            if (DieEvent != null)
                DieEvent(this, killer);
            else
                DoDie(killer);
        }

        /// <summary>
        /// A place of the data (hundredths of a unit, y the ground's z) in the scene.
        /// </summary>
        public static Vector3 ScenePos(Coodinate2D pos)
        {
            // Data places are in hundredths: x_ 250 and y_ -1200 give (2.5, 0, -12), on the ground
            // plane with y 0.
            return new Vector3((float)pos.x_ / 100f, 0, (float)pos.y_ / 100f);
        }

        public virtual void OnDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // A creature marked for removal is deactivated and hidden, listeners hear of it, and
            // no respawn follows.
            if (RemoveFlag)
            {
                Active = false;
                Show(false);
                if (DieTimeOutEvent != null)
                    DieTimeOutEvent(this, respawnType, recoveryType);
                return;
            }
            DoDieTimeOut(respawnType, recoveryType);
        }

        /// <summary>
        /// The time is out and the creature comes back where its respawn type says.
        /// </summary>
        public void DoDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // The countdown is cleared before respawning so OnUpdate doesn't fire it again.
            dieTimeOut = -1;
            // Only RESPAWN_CAMP_POS moves the creature back to its data place; the other types
            // come back where it fell.
            if (respawnType == RespawnTypes.RESPAWN_CAMP_POS)
                Pos = ScenePos(creatureData.pos_);
            DoRespawn(recoveryType);
            if (DieTimeOutEvent != null)
                DieTimeOutEvent(this, respawnType, recoveryType);
        }

        /// <summary>
        /// Comes back with the HP its recovery type gives.
        /// </summary>
        public virtual void DoRespawn(RespawnRecoveryTypes recoveryType)
        {
            int max = creatureData.max_hp_;
            switch (recoveryType)
            {
                case RespawnRecoveryTypes.RESPAWN_FULL: creatureData.hp_ = max; break;
                // Half of max HP, at least 1: max 7 gives 3, and max 1 gives 1 rather than 0.
                case RespawnRecoveryTypes.RESPAWN_HALF: creatureData.hp_ = Mathf.Max(1, max / 2); break;
                case RespawnRecoveryTypes.RESPAWN_MIN: creatureData.hp_ = 1; break;
                // Returns before reactivation, so the creature stays dead, inactive and hidden.
                case RespawnRecoveryTypes.RESPAWN_REMOVE: RemoveFlag = true; return;
                // Any other type keeps current HP but lifts it to at least 1, so the creature
                // never respawns dead.
                default: creatureData.hp_ = Mathf.Max(1, creatureData.hp_); break;
            }
            dieTimeOut = -1;
            Active = true;
            Show(true);
            ShowDataDirty = true;
            // The AI restarts from scratch after a respawn.
            if (aiComponent != null)
                aiComponent.Reset(this);
        }
        #endregion

        #region 移动
        public virtual Vector3 GetCanMovePos(Vector3 targetPos)
        {
            return GetCanMovePos(targetPos, 0);
        }

        /// <summary>
        /// The nearest point the creature can stand on toward targetPos, kept radius short of it.
        /// </summary>
        public Vector3 GetCanMovePos(Vector3 targetPos, float radius)
        {
            Vector3 offset = targetPos - Pos;
            float distance = offset.magnitude;
            // A radius of 0 or less goes to the target itself; a target already within radius
            // leaves the creature where it is.
            if (radius <= 0 || distance <= radius)
                return radius > 0 ? Pos : targetPos;
            // Stops radius short along the straight line: from (0,0,0) toward (10,0,0) with radius
            // 2 the answer is (8,0,0).
            return Pos + offset / distance * (distance - radius);
        }

        public virtual MoveTargetInfo GetMoveTargetInfo()
        {
            return moveTargetInfo;
        }

        public virtual void SetMoveTargetInfo(MoveTargetInfo info)
        {
            moveTargetInfo = info;
        }

        public virtual void MoveToNpc(short sceneNo, short npcClassID, EventCall events)
        {
            List<Npc> npcs = CurrScene == null ? null : CurrScene.GetNpcs(npcClassID);
            if (npcs == null || npcs.Count == 0)
                return;
            // Of several NPCs of the class, the first the scene lists is chosen.
            MoveToNpc(npcs[0], events);
        }

        public void MoveToNpc(Npc npc, EventCall events)
        {
            MoveTargetInfo info = GetMoveTargetInfo();
            info.targetType = MoveTargetType.NPC;
            // CurrScene and moveComponent are used without checks, so the creature must be in a
            // scene and initialised.
            info.sceneNo = CurrScene.GetSceneNo();
            info.npcClassID = NpcIDPolicy.GetClassID(npc.CreatureData.id_);
            info.npc = npc;
            info.events = events;
            info.needKeepMove = true;
            info.targetPos = npc.Pos;
            // The NPC keeps the events so they can run when it is reached and picked.
            npc.OnBePickEvents = events;
            // talkableSqrDistanceToNpc is a squared distance; its root is the talk range, and the
            // move stops at half of it: 16 gives 4, so the creature stops 2 units short.
            moveComponent.Move(this, npc.Pos, Mathf.Sqrt(Npc.talkableSqrDistanceToNpc) * 0.5f);
        }

        public virtual void MoveToPos(short sceneNo, Vector3 targetPos, bool needKeepMove, EventCall events)
        {
            // The scene number is not used here; the move goes to targetPos in the current scene.
            MoveToPos(targetPos, needKeepMove, events);
        }

        public void MoveToPos(Vector3 targetPos, bool needKeepMove, EventCall events)
        {
            MoveTargetInfo info = GetMoveTargetInfo();
            info.targetType = MoveTargetType.POS;
            info.sceneNo = CurrScene.GetSceneNo();
            info.targetPos = targetPos;
            info.needKeepMove = needKeepMove;
            info.events = events;
            moveComponent.Move(this, targetPos, 0);
        }

        /// <summary>
        /// Moves the creature to a place at once (a teleport).
        /// </summary>
        public void Transmit(Vector3 pos)
        {
            // The running move stops before the jump so the move component doesn't pull the
            // creature back; the move target itself is left as it was.
            CancelMove();
            Pos = pos;
        }

        /// <summary>
        /// Goes on toward the move target, if one is set.
        /// </summary>
        public void UpdateMoveTarget()
        {
            // A target type of NONE means no target, and ClearMoveTarget returns to that.
            if (IsMoveTargetEnable())
                GetMoveTargetInfo().Execute(this);
        }

        public bool IsMoveTargetEnable()
        {
            return GetMoveTargetInfo().targetType != MoveTargetType.NONE;
        }

        public bool IsMoving()
        {
            return moveComponent != null && moveComponent.IsMoving;
        }

        public void CancelMove()
        {
            if (moveComponent != null)
                moveComponent.Stop();
        }

        public void ClearMoveTarget()
        {
            GetMoveTargetInfo().Reset();
        }

        public virtual void OnMoveComplete()
        {
        }

        public virtual void OnMoveCannotArrive()
        {
        }
        #endregion
    }

    /// <summary>
    /// Chosen per creature in place of DefaultDiePolicy; DoDie calls it before the countdown
    /// starts.
    /// </summary>
    public delegate void DiePolicy(Creature creature);

    /// <summary>
    /// Raised by BaseObject.Active only when the value really changes.
    /// </summary>
    public delegate void ActiveHandler(BaseObject obj, bool isActive);

    public delegate void DieHandler(Creature creature, BaseObjectInfo killer);

    public delegate void DieTimeOutHandler(Creature creature, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType);
}
