using System.Collections.Generic;
using CoreSystem.Basis;
using GameCommon;
using GameObj.Configs;
using UnityEngine;

namespace GameObj.Components
{
    /// <summary>
    /// 技能播放请求：which skill at which level, its hit numbers and where it aims.
    /// </summary>
    public struct SkillPlayRequest
    {
        public int skillID;
        public int skillLevel;
        public double hitRate;
        public int hitVal;
        public double timeRelatedVal;
        public bool hurtEnable;
        public bool ignoreEndStage;
        public Vector3 targetPos;

        public bool Enable()
        {
            return skillID != 0;
        }
    }

    /// <summary>
    /// 技能组件：plays a skill through its stages; a stage runs its script as it starts and its hits.
    /// Entering the last stage (the end stage) lets the owner chain the next skill; a skill asked
    /// for before that waits and starts there instead. A power-store (蓄力) skill raises its store
    /// level with each stage.
    /// </summary>
    public class SkillComponent
    {
        public int WaitingSkillID = 0;
        public int PlayingSkillID = 0;
        public SkillCfgDataHelper PlayingSkill;
        public int PlayingSkillLevel;
        public double PlayingSkillHitRate;
        public int PlayingSkillHitVal;
        public double PlayingSkillTimeRelatedVal;
        public bool PlayingSkillHurtEnable;
        private bool ignoreEndStage;
        private int stageIndex;
        private float stageTime;
        private SkillPlayRequest waitingRequest;
        private EventDataList eventResults = new EventDataList();
        private EventParams hitParams = new EventParams();

        public ErrorNoDefs InitSkillPlayRequest(Creature creature, int skillID, int skillLevel, ref SkillPlayRequest request)
        {
            SkillCfgDataHelper cfg = SkillCfgHelper.Instance.Get(skillID);
            if (cfg == null)
            {
                return ErrorNoDefs.SC_GOBJ_SKILL_NOT_LEARN;
            }
            SkillLevelDataHelper levelData = cfg.GetLevelData(skillLevel);
            SkillLearnCfgData learnData = SkillLearnCfgHelper.Instance.Get(skillID);
            request.skillID = skillID;
            request.skillLevel = skillLevel;
            request.hitRate = creature.InitSkillHitRate(cfg, skillLevel, levelData, learnData);
            request.timeRelatedVal = creature.InitSkillTimeRelatedVal(cfg, skillLevel, levelData, learnData);
            request.hitVal = levelData == null ? 0 : levelData.data.hit_val_;
            request.hurtEnable = true;
            return ErrorNoDefs.SC_OK;
        }

        public ErrorNoDefs PlaySkill(Creature creature, SkillPlayRequest request)
        {
            SkillCfgDataHelper cfg = SkillCfgHelper.Instance.Get(request.skillID);
            if (cfg == null)
            {
                return ErrorNoDefs.SC_GOBJ_SKILL_NOT_LEARN;
            }
            if (!creature.CheckPlaySkillLimit(request.skillID, 0))
            {
                return ErrorNoDefs.NOT_READY_OR_USEABLE;
            }
            if (PlayingSkillID != 0 && !InEndStage())
            {
                WaitingSkillID = request.skillID;
                waitingRequest = request;
                return ErrorNoDefs.SC_OK;
            }
            Start(creature, cfg, request);
            return ErrorNoDefs.SC_OK;
        }

        private void Start(Creature creature, SkillCfgDataHelper cfg, SkillPlayRequest request)
        {
            if (PlayingSkillID != 0)
            {
                Over(creature);
            }
            PlayingSkillID = request.skillID;
            PlayingSkill = cfg;
            PlayingSkillLevel = request.skillLevel;
            PlayingSkillHitRate = request.hitRate;
            PlayingSkillHitVal = request.hitVal;
            PlayingSkillTimeRelatedVal = request.timeRelatedVal;
            PlayingSkillHurtEnable = request.hurtEnable;
            ignoreEndStage = request.ignoreEndStage;
            if (request.targetPos != creature.Pos)
            {
                Vector3 dir = request.targetPos - creature.Pos;
                dir.y = 0;
                if (dir != Vector3.zero)
                    creature.Direction = dir.normalized;
            }
            creature.OnSkillStart(cfg, request.skillLevel, request.skillID, cfg.GetLevelData(request.skillLevel), request.targetPos, request.ignoreEndStage);
            if (cfg.data.type_ == (sbyte)SkillTypes.POWER_STORE)
            {
                creature.StorePowerLevel = 0;
                creature.OnSkillStorePowerBegin(cfg.GetTotalTime());
            }
            stageIndex = -1;
            EnterStage(creature, 0);
        }

        /// <summary>
        /// A stage that hits runs its hit events on each enemy within its range, and the scene
        /// applies the results.
        /// </summary>
        private void Hit(Creature creature, SkillCfgDataHelper cfg, SkillStageDataHelper stage)
        {
            SkillLevelDataHelper levelData = cfg.GetLevelData(PlayingSkillLevel);
            int hitValue = (int)(PlayingSkillHitVal * PlayingSkillHitRate);
            creature.CurrScene.ForEachEnemy(creature, stage.data.hit_range_, delegate(Creature target, object[] parameters)
            {
                hitParams.Reset();
                hitParams.self = creature;
                hitParams.other = target;
                hitParams.hurtEnable = true;
                hitParams.HitValue = hitValue;
                hitParams.eventResults = eventResults;
                eventResults.Clear();
                stage.hitEvents.Execute(hitParams);
                creature.CurrScene.OnSkillHit(creature, cfg, stage, PlayingSkillLevel, levelData, target, eventResults);
            });
            hitParams.Reset();
        }

        private bool InEndStage()
        {
            return PlayingSkill != null && stageIndex >= PlayingSkill.stages.Count - 1;
        }

        private void EnterStage(Creature creature, int index)
        {
            SkillCfgDataHelper cfg = PlayingSkill;
            if (index >= cfg.stages.Count)
            {
                Over(creature);
                creature.OnSkillEnd(cfg);
                return;
            }
            stageIndex = index;
            stageTime = 0;
            eventResults.Clear();
            SkillStageDataHelper stage = cfg.stages[index];
            if (stage.events != null)
            {
                hitParams.Reset();
                hitParams.self = creature;
                stage.events.Execute(hitParams);
                hitParams.Reset();
            }
            if (PlayingSkillHurtEnable && stage.hitEvents != null && creature.CurrScene != null)
            {
                Hit(creature, cfg, stage);
            }
            creature.OnSkillStageChange(cfg, stage, PlayingSkillLevel, eventResults);
            if (cfg.data.type_ == (sbyte)SkillTypes.POWER_STORE && index > 0)
            {
                creature.StorePowerLevel = index;
                creature.OnSkillStorePowerLevel(index);
            }
            if (index == cfg.stages.Count - 1)
            {
                if (WaitingSkillID != 0)
                {
                    SkillPlayRequest request = waitingRequest;
                    WaitingSkillID = 0;
                    Start(creature, SkillCfgHelper.Instance.Get(request.skillID), request);
                    return;
                }
                if (!ignoreEndStage)
                {
                    creature.OnSkillEndStage(cfg);
                }
            }
        }

        private void Over(Creature creature)
        {
            SkillCfgDataHelper cfg = PlayingSkill;
            PlayingSkillID = 0;
            PlayingSkill = null;
            if (cfg.data.type_ == (sbyte)SkillTypes.POWER_STORE)
            {
                creature.OnSkillStorePowerEnd();
            }
            creature.OnSkillOver(cfg);
        }

        public void Update(Creature creature, float deltaTime)
        {
            if (PlayingSkillID == 0)
            {
                return;
            }
            stageTime += deltaTime;
            if (stageTime >= PlayingSkill.stages[stageIndex].data.time_)
            {
                EnterStage(creature, stageIndex + 1);
            }
        }

        /// <summary>
        /// Stops the playing skill and drops a waiting one; notify tells the owner the skill is
        /// over.
        /// </summary>
        public void ForceCancelSkill(Creature creature, bool notify)
        {
            WaitingSkillID = 0;
            if (PlayingSkillID == 0)
            {
                return;
            }
            if (notify)
            {
                Over(creature);
            }
            else
            {
                PlayingSkillID = 0;
                PlayingSkill = null;
            }
        }
    }

    /// <summary>
    /// The local servant's skills: the learned skills it plays, which the server's changes update.
    /// </summary>
    public class LocalServantSkillComponent : SkillComponent
    {
        private Map<int, LearnedSkill> learnedSkills;

        public LocalServantSkillComponent(Creature creature, Map<int, LearnedSkill> learnedSkills)
        {
            this.learnedSkills = learnedSkills;
        }

        public void ApplyLearnedSkillChanges(Creature creature, Map<int, LearnedSkill> changes)
        {
            var iter = changes.GetEnumerator();
            while (iter.MoveNext())
            {
                learnedSkills[iter.Current.Key] = iter.Current.Value;
            }
        }
    }

    /// <summary>
    /// AI组件：finds the nearest enemy within its view, walks up to it and fights it with the skills
    /// of its pool (an NPC's) or its normal attack. An AI id of 0 or below means the creature is
    /// driven from elsewhere (the player, the server).
    /// </summary>
    public class AiComponent
    {
        public const float ThinkInterval = 0.5f;
        public int aiID;
        /// <summary>
        /// A paused AI thinks nothing (the scene pauses its NPCs' AI).
        /// </summary>
        public bool paused = false;
        public List<short> SkillPool = new List<short>();
        public SkillPlayRequest aiReadySkill;
        public Creature target;
        private bool faceToTarget = true;
        private int poolIndex = 0;
        private float thinkTime = 0;

        public AiComponent(int aiID)
        {
            this.aiID = aiID;
        }

        public Creature GetCurrentTarget(Creature creature)
        {
            if (target != null && (target.RemoveFlag || target.IsDead || !target.Active || !target.IsValidTarget()))
            {
                target = null;
            }
            return target;
        }

        public void Reset(Creature creature)
        {
            target = null;
            aiReadySkill = new SkillPlayRequest();
            poolIndex = 0;
        }

        public void StopFollow(Creature creature)
        {
            creature.CancelMove();
        }

        public void ResetFaceTo()
        {
            faceToTarget = false;
        }

        /// <summary>
        /// Makes the next skill of the pool ready and plays what the creature chooses, or its
        /// normal attack.
        /// </summary>
        public void RequestAi(Creature creature)
        {
            if (aiID <= 0)
            {
                return;
            }
            Creature enemy = GetCurrentTarget(creature);
            if (enemy == null || !creature.IsReady())
            {
                return;
            }
            if (SkillPool.Count > 0)
            {
                int skillID = SkillPool[poolIndex % SkillPool.Count];
                poolIndex++;
                aiReadySkill = new SkillPlayRequest();
                if (creature.skillComponent.InitSkillPlayRequest(creature, skillID, creature.GetSkillLevel(skillID), ref aiReadySkill) != ErrorNoDefs.SC_OK)
                {
                    aiReadySkill = new SkillPlayRequest();
                }
            }
            SkillPlayRequest request = new SkillPlayRequest();
            faceToTarget = true;
            if (creature.AiGetNextSkill(ref request) == ErrorNoDefs.SC_OK)
            {
                request.targetPos = enemy.Pos;
                creature.skillComponent.PlaySkill(creature, request);
            }
            else
            {
                creature.PlaySkill(SkillOpTypes.CLICK, enemy.Pos);
            }
            aiReadySkill = new SkillPlayRequest();
        }

        public void Update(Creature creature, float deltaTime)
        {
            thinkTime -= deltaTime;
            if (aiID <= 0 || paused || thinkTime > 0 || creature.PlayingSkillID != 0 || !creature.IsReady() || creature.CurrScene == null)
            {
                return;
            }
            thinkTime = ThinkInterval;
            AiCfgDataHelper cfg = AiCfgHelper.Instance.Get(aiID);
            float viewRange = cfg == null ? 10 : cfg.data.view_range_;
            float attackRange = cfg == null ? 1.5f : cfg.data.attack_range_;
            if (GetCurrentTarget(creature) == null)
            {
                creature.CurrScene.ForEachEnemy(creature, viewRange, delegate(Creature enemy, object[] parameters)
                {
                    if (target == null)
                        target = enemy;
                });
            }
            if (target == null)
            {
                return;
            }
            if ((target.Pos - creature.Pos).magnitude > attackRange)
            {
                creature.moveComponent.Move(creature, target.Pos, attackRange * 0.8f);
                return;
            }
            creature.CancelMove();
            RequestAi(creature);
        }
    }

    /// <summary>
    /// A buff on a creature: its config and the time it has left.
    /// </summary>
    public class ClientBuffData
    {
        public BuffCfgDataHelper cfgData;
        public float leftTime;
    }

    /// <summary>
    /// Buffs on a creature, each with the time it has left.
    /// </summary>
    public class BuffComponent
    {
        public Map<int, float> buffs = new Map<int, float>();

        public void RemoveAll(Creature creature)
        {
            buffs.Clear();
        }
    }

    /// <summary>
    /// The creature's data as the UI shows it; Init ties it to its creature.
    /// </summary>
    public class DataComponent
    {
        protected Creature owner;

        public virtual void Init(Creature creature)
        {
            owner = creature;
        }
    }

    /// <summary>
    /// A servant's data, with flags for what changed since the UI last looked.
    /// </summary>
    public class ServantDataComponent : DataComponent
    {
        public ServantInfo data;
        public bool EquipDataDirty = false;
        public bool SkillLearnDataDirty = false;

        public ServantDataComponent(ServantInfo data)
        {
            this.data = data;
        }
    }

    /// <summary>
    /// 移动组件：walks the creature to a point at its speed, stopping radius short of it; on
    /// arrival the owner hears OnMoveComplete and its move target runs.
    /// </summary>
    public class MoveComponent
    {
        public bool IsMoving = false;
        private Vector3 target;
        private float radius;

        public void Move(Creature creature, Vector3 pos, float radius)
        {
            target = pos;
            this.radius = radius;
            IsMoving = true;
        }

        public void MoveForward(Creature creature, float distance)
        {
            Move(creature, creature.Pos + creature.Direction.normalized * distance, 0);
        }

        public void Stop()
        {
            IsMoving = false;
        }

        public void Update(Creature creature, float deltaTime)
        {
            if (!IsMoving)
            {
                return;
            }
            Vector3 offset = target - creature.Pos;
            offset.y = 0;
            float distance = offset.magnitude - radius;
            float step = Mathf.Max((float)creature.DataSpeed, 1) * deltaTime;
            if (distance > step)
            {
                creature.Direction = offset.normalized;
                creature.Pos += offset.normalized * step;
                return;
            }
            if (distance > 0)
            {
                creature.Pos += offset.normalized * distance;
            }
            IsMoving = false;
            creature.OnMoveComplete();
            if (creature.IsMoveTargetEnable())
            {
                creature.GetMoveTargetInfo().Execute(creature);
            }
        }
    }

    /// <summary>
    /// 装备组件：what a servant wears, by position.
    /// </summary>
    public class EquipComponent
    {
        private Map<sbyte, ItemDataBase> equips = new Map<sbyte, ItemDataBase>();

        public void Init(Servant servant)
        {
            equips = servant.ServantItemData.equips_;
        }

        public ItemDataBase Get(sbyte pos)
        {
            ItemDataBase item = null;
            equips.TryGetValue(pos, out item);
            return item;
        }

        public Map<sbyte, ItemDataBase> GetWearEquip()
        {
            return equips;
        }

        /// <summary>
        /// An item fits a servant when it is equipment its job may wear.
        /// </summary>
        public bool MatchEquip(ItemDataBase newItem, Servant servant)
        {
            ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(newItem.class_id_);
            return cfg != null && cfg.equipData != null &&
                (cfg.equipData.job_ == 0 || cfg.equipData.job_ == servant.ServantData.job_);
        }

        /// <summary>
        /// Puts on the changed equipment; a null item takes that position off.
        /// </summary>
        public void ApplyChanges(Servant servant, Map<sbyte, ItemDataBase> changes)
        {
            var iter = changes.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value == null)
                    equips.Remove(iter.Current.Key);
                else
                    equips[iter.Current.Key] = iter.Current.Value;
            }
        }
    }

    /// <summary>
    /// 天赋组件：the talents a servant has learned, by slot.
    /// </summary>
    public class TalentComponent
    {
        public Map<sbyte, ItemDataBase> talents;
        protected Servant owner;

        public TalentComponent(Map<sbyte, ItemDataBase> talents)
        {
            this.talents = talents;
        }

        public void Init(Servant servant)
        {
            owner = servant;
        }
    }

    /// <summary>
    /// 缘分组件：a servant's fates and which are active.
    /// </summary>
    public class FateRelationComponent
    {
        public Map<short, FateRelationData> fates;
        protected Servant owner;

        public FateRelationComponent(Map<short, FateRelationData> fates)
        {
            this.fates = fates;
        }

        public void Init(Servant servant)
        {
            owner = servant;
        }
    }

    /// <summary>
    /// A player's activities.
    /// </summary>
    public class ActivityComponent
    {
        private LocalPlayer owner;

        /// <summary>
        /// The dragon tower's ranking the server last sent.
        /// </summary>
        public static List<RankInfo> Rank = new List<RankInfo>();

        public ActivityComponent(LocalPlayer owner)
        {
            this.owner = owner;
        }

        public ActivityInfo GetActivityInfo()
        {
            return owner.FullPlayerData.activity_stats_;
        }
    }
}
