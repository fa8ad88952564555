/*
 * Models a player-controlled creature: it looks up its job's role and resource configuration on
 * first need, applies speeds, scale and attack float once loading and initialization finish, and
 * registers itself with the current scene. It also holds the servant timers that Servant methods
 * check on their owner before switching or summoning. The switch and summon cooldowns are stored
 * as absolute Time.time deadlines. A per-servant-id count of remaining summons starts at the
 * configured maximum the first time that id is used.
 */
using System;
using CoreSystem;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameData;
using GameData.DataDefs;
using GameObj.Assistant;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using GameObj.SyncBehavior;
using UnityEngine;

namespace GameObj
{
    public class Player : Creature
    {
        /// <summary>
        /// The same PlayerInfo object handed to the base constructor, kept under its concrete type.
        /// </summary>
        protected PlayerInfo playerData;
        private RoleCfgData roleCfgData;

        /// <summary>
        /// Reading triggers InitRoleCfg, which throws when the job has no role entry, so a read
        /// returns non-null or throws. Setting stores the value as given, with no lookup.
        /// </summary>
        public RoleCfgData RoleData
        {
            get
            {
                if (roleCfgData == null)
                {
                    InitRoleCfg();
                }
                return roleCfgData;
            }
            set
            {
                roleCfgData = value;
            }
        }

        protected ActivityComponent activityComponent;

        protected bool isPlaySpawnSkill = false;
        public Servant CurrServant = null;

        public Assistant.FightPointCalcData TotalAssistAttrs = new Assistant.FightPointCalcData();

        public Player(PlayerInfo data)
            : base(data)
        {
            // Runs after the base constructor, so the base sees the data before this type flag is
            // written.
            data.type_flag_ = BaseTypePolicy.GenType(0, 1, 0);
            playerData = data;
        }

        public PlayerInfo PlayerData
        {
            get
            {
                return playerData;
            }
        }

        /// <summary>
        /// The scene decides first. Any result other than the two explicit ones falls back to
        /// treating only monsters as enemies.
        /// </summary>
        public override bool IsEnemy(Creature target)
        {
            EnemyResult result = CurrScene.IsEnemy(this, target);
            switch (result)
            {
                case EnemyResult.IS_ENEMY:
                    return true;
                case EnemyResult.NOT_ENEMY:
                    return false;
                default:
                    if (target is Monster)
                    {
                        return true;
                    }
                    return false;
            }
        }

        /// <summary>
        /// Does nothing once loaded. After it returns normally, roleCfgData is non-null, because a
        /// missing job entry throws.
        /// </summary>
        protected void InitRoleCfg()
        {
            if (roleCfgData != null)
            {
                return;
            }
            roleCfgData = JobRoleCfgHelper.Instance.Get(playerData.job_);
            if (roleCfgData == null)
            {
                throw new Exception("职业角色配置不存在:" + playerData.job_.ToString());
            }
        }

        /// <summary>
        /// Loads the role config first because the resource id comes from its misc data. skinPath
        /// is filled only while still null, so a skin chosen earlier wins. A missing resource entry
        /// returns quietly and leaves skinPath unset.
        /// </summary>
        protected override void InitResCfg()
        {
            InitRoleCfg();
            if (roleResCfgData != null || roleCfgData == null)
            {
                return;
            }
            roleResCfgData = RoleResCfgHelper.Instance.Get(roleCfgData.misc_data_.res_id_);
            if (roleResCfgData == null)
            {
                return;
            }
            if (skinPath == null)
            {
                skinPath = roleResCfgData.skin_path_;
            }
        }

        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();

            animation.GroupId = RoleResData.res_id_;
        }

        public override bool IsReady()
        {
            return isObjectReady && isActive;
        }

        protected override void OnAssetLoaded()
        {
            base.OnAssetLoaded();
            CategoryHelper.Attach(Transform, "Player", true);
            prefab.name = "Player_" + creatureData.id_;
            // DataSpeed starts from the idle speed, not the fight speed.
            IdleSpeed = roleCfgData.misc_data_.idle_speed_;
            FightSpeed = roleCfgData.misc_data_.fight_speed_;
            DataSpeed = roleCfgData.misc_data_.idle_speed_;
        }

        protected override void OnInitComplete()
        {
            base.OnInitComplete();

            // Multiplies the current scale uniformly; a prefab at (1,1,1) with scale_ 1.2 becomes
            // (1.2,1.2,1.2).
            Vector3 scale = new Vector3(roleCfgData.scale_, roleCfgData.scale_, roleCfgData.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, scale);

            CurrScene.AddPlayer(this);

            atkFloat = JobAttrCfgHelper.Instance.Get(PlayerData.job_).floating_atk_;
        }

        /// <summary>
        /// Only re-registers with the scene; scale and speeds set during initialization are not
        /// reapplied.
        /// </summary>
        public override void ReEnterScene()
        {
            CurrScene.AddPlayer(this);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            // Cleared before base.DoDie runs so that the base call sees no die policy.
            diePolicy = null;//覆盖基类
            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }

        public override int GetSpawnSkill()
        {
            return roleCfgData.spawn_skill_id_;
        }

        /// <summary>
        /// These op gates accept everything here and are virtual; Servant.PlaySkill asks the
        /// owner's enable and hurt gates before playing an op.
        /// </summary>
        public virtual bool SkillOpIsEnable(SkillOpTypes opType)
        {
            return true;
        }

        public virtual bool SkillOpIsHurtEnable(SkillOpTypes opType)
        {
            return true;
        }

        public virtual bool SkillOpIsTrained(SkillOpTypes opType)
        {
            return true;
        }

        /// <summary>
        /// A deadline of -1 means no cooldown, because Time.time is never negative.
        /// </summary>
        private float servantSwitchCdTick = -1;
        /// <summary>
        /// Read from servant config once, when the Player is constructed.
        /// </summary>
        private float switchCD = ServantCfgHelper.Instance.servant_misc_cfg_.fight_out_cd_;

        /// <summary>
        /// With a deadline of 12.5 and Time.time 10, the result is 2.5; any time after the deadline
        /// gives 0.
        /// </summary>
        public float GetSwitchCDTime()
        {
            float now = Time.time;
            if (servantSwitchCdTick < now)
            {
                return 0;
            }

            return servantSwitchCdTick - now;
        }

        public void FlushSwitchCD()
        {
            servantSwitchCdTick = -1;
        }

        /// <summary>
        /// Strict comparison: at exactly the deadline, the switch is still blocked.
        /// </summary>
        public bool CheckSwitchCD()
        {
            return servantSwitchCdTick < Time.time;
        }

        /// <summary>
        /// With a cooldown of 5 started at time 10, CheckSwitchCD stays false until after time 15.
        /// </summary>
        public void StartSwitchCD()
        {
            float now = Time.time;
            servantSwitchCdTick = now + switchCD;
        }

        private float servantSummonCdTick = -1;
        /// <summary>
        /// Like switchCD, fixed at construction from config.
        /// </summary>
        private float summonCD = ServantCfgHelper.Instance.servant_misc_cfg_.assist_out_cd_;

        public bool CheckSummonCD()
        {
            return servantSummonCdTick < Time.time;
        }

        public void StartSummonCD()
        {
            float now = Time.time;
            servantSummonCdTick = now + summonCD;
        }

        public float GetSummonCDTime()
        {
            float now = Time.time;
            if (servantSummonCdTick < now)
            {
                return 0;
            }

            return servantSummonCdTick - now;
        }

        public void FlushSummonCD()
        {
            servantSummonCdTick = -1;
        }

        /// <summary>
        /// Remaining summons per servant id. An id with no entry has the full configured allowance.
        /// </summary>
        public Map<long, short> servantSummonedTimes = new Map<long, short>();

        /// <summary>
        /// An unseen id passes; a stored count passes only while above zero.
        /// </summary>
        public bool CheckSummonTimes(long id)
        {
            short time = 0;
            if (servantSummonedTimes.TryGetValue(id, out time))
            {
                return time > 0;
            }
            return true;
        }

        public short GetSummonTimes(long id)
        {
            short time = 0;
            if (servantSummonedTimes.TryGetValue(id, out time))
            {
                return time;
            }
            return ServantCfgHelper.Instance.servant_misc_cfg_.assist_skill_max_play_;
        }

        /// <summary>
        /// The first call for an id stores max minus one. With a max of 3, successive calls store
        /// 2, 1, then 0, after which CheckSummonTimes returns false.
        /// </summary>
        public void DecreaseSummonTimes(long id)
        {
            short time = 0;
            if (servantSummonedTimes.TryGetValue(id, out time))
            {
                time--;
            }
            else
            {
                time = (short)(ServantCfgHelper.Instance.servant_misc_cfg_.assist_skill_max_play_ - 1);
            }
            servantSummonedTimes[id] = time;
        }
    }
}
