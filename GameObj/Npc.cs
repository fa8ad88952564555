/*
 * Builds a scene NPC from server NpcInfo and adjusts the shared creature behaviour around it. It
 * loads the resource config for the skin path, then at init applies the class config's scale and
 * registers with the scene. The logic setup loads a level-based rate that later scales every skill
 * hit rate, along with the class skill pool. Death uses the configured respawn delay when none is
 * given, and NPCs with elite_type_ of 3 or more take a separate respawn path. ResetData returns a
 * live NPC to idle. Picking runs the attached events before the scene is told.
 */
using CoreSystem.App;
using CoreSystem.Basis;
using GameObj.Configs;
using GameObj.Components;
using GameObj.Interfaces;
using GameCommon;
using UnityEngine;
using System;
using CoreSystem;

namespace GameObj
{
    // Monster 和 动态npc的基类
    public class Npc : Creature
    {
        /// <summary>
        /// Squared distance, so NPCs can be talked to within 1 unit.
        /// </summary>
        public const float talkableSqrDistanceToNpc = 1;

        /// <summary>
        /// The same NpcInfo passed to the base constructor; NpcData exposes it read-only.
        /// </summary>
        protected NpcInfo npcData;

        public double direction_ = 0;
        public Coodinate2D pos_ = new Coodinate2D();

        public bool ServerGen = false;
        public int BatchID = 0;

        /// <summary>
        /// Starts at 1, so hit rates are unchanged until InitLogicComponents loads the level rate.
        /// </summary>
        protected double SkillHurtRate = 1;

        public float LastBePickTick = 0;

        /// <summary>
        /// Optional; when null, OnBePick skips straight to notifying the scene.
        /// </summary>
        public EventCall OnBePickEvents = null;

        public Npc(NpcInfo data)
            : base(data)
        {
            npcData = data;
        }

        /// <summary>
        /// Static, so every NPC shares one params object; OnBePick fills it, runs the events, then
        /// resets it.
        /// </summary>
        protected static EventParams runParams = new EventParams();

        public NpcInfo NpcData { get { return npcData; } }

        public override int GetResID()
        {
            return npcData.res_id_;
        }

        protected override void InitResCfg()
        {
            // Returns early once loaded, so repeated calls do not look the config up again.
            if (roleResCfgData != null)
            {
                return;
            }

            roleResCfgData = RoleResCfgHelper.Instance.Get(npcData.res_id_);
            if (roleResCfgData == null)
            {
                // A missing resource config is a hard error, because the NPC cannot be built
                // without its skin path.
                throw new Exception("Npc资源配置不存在:" + npcData.res_id_);
            }

            skinPath = roleResCfgData.skin_path_;
        }

        protected override void OnInitComplete()
        {
            base.OnInitComplete();
            // Assumes a config exists for the class id. A missing one throws here.
            var cfg = NpcCfgHelper.Instance.Get(NpcIDPolicy.GetClassID(npcData.id_));
            var s = new Vector3((float)cfg.scale_, (float)cfg.scale_, (float)cfg.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, s);

            CurrScene.AddNpc(this);
        }

        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();
            // Looked up by NPC level; InitSkillHitRate multiplies by this value.
            SkillHurtRate = NpcCfgHelper.Instance.GetNpcSkillHurtRate(npcData.level_);

            var npcClassID = NpcIDPolicy.GetClassID(creatureData.id_);

            var classData = NpcCfgHelper.Instance.Get(npcClassID);

            // With no class config, the skill pool keeps whatever the base setup gave it.
            if (classData != null)
            {
                aiComponent.SkillPool = classData.skill_pool_;
            }

            // The animation group follows the resource config's id.
            animation.GroupId = RoleResData.res_id_;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType
          , RespawnRecoveryTypes recoveryType)
        {
            // A negative timeout means use the NPC's configured respawn delay.
            if (timeOut < 0)
            {
                // For example, a timeOut of -1 with respawn_delay_ 5 passes 5 to the base.
                timeOut = npcData.respawn_delay_;
            }

            //高级精英怪不销毁
            if (NpcData.elite_type_ >= 3)
            {
                //如果是高级精英怪死亡后不销毁
                diePolicy = null;
            }

            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }

        // 重生计时器到时
        public override void OnDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            //如果是高级精英怪
            if (NpcData.elite_type_ >= 3)
            {
                //精英怪直接重生
                DoDieTimeOut(respawnType, recoveryType);
            }
            else
            {
                // Only NPCs below elite type 3 use the base timeout handling.
                base.OnDieTimeOut(respawnType, recoveryType);
            }
        }

        /// <summary>
        /// Scales the base hit rate by the level-based rate loaded in InitLogicComponents.
        /// </summary>
        public override double InitSkillHitRate(SkillCfgDataHelper cfg, int skillLevel
          , SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            var hitRate = base.InitSkillHitRate(cfg, skillLevel, levelData, learnData);
            // For example, a base rate of 100 with SkillHurtRate 1.2 returns 120.
            hitRate = hitRate * SkillHurtRate;
            return hitRate;
        }

        //重置游戏逻辑数据
        public virtual void ResetData()
        {
            RemoveFlag = false;
            // HP is refilled to max_hp_ directly, not through damage or heal handling.
            creatureData.hp_ = creatureData.max_hp_;

            //移除自己身上所有的Buff
            buffComponent.RemoveAll(this);

            //打断技能
            skillComponent.ForceCancelSkill(this, true);

            aiComponent.Reset(this);
            physics.Stop();
            // Re-enables the animation before resetting it, so the reset and forced apply take
            // effect.
            animation.animation.enabled = true;

            animation.ResetAnimation();
            animation.ForceApply();

            //回到待机状态
            EnterGameState(1);
        }

        public virtual void OnBePick(Creature picker)
        {
            if (OnBePickEvents != null)
            {
                runParams.self = picker;
                OnBePickEvents.Execute(runParams);
                // Cleared after running so the shared params keep no reference to this picker.
                runParams.Reset();
            }

            // The scene is told of every pick, whether or not events were attached.
            CurrScene.OnPickNpc(this, picker);
        }

        public override void OnSkillEndStage(SkillCfgDataHelper cfgData)
        {
            base.OnSkillEndStage(cfgData);

            //技能已经在技能播放结束回调中播放了
            if (skillComponent.WaitingSkillID != 0)
            {
                return;
            }

            var currEnemy = aiComponent.GetCurrentTarget(this);
            if (currEnemy == null)
            {
                return;
            }

            if (IsReady() == false)
            {
                return;
            }

            // Aims the normal attack at the current target's position.
            PlaySkill(SkillOpTypes.CLICK, currEnemy.Pos);
        }

        #region 给策划做测试
        public override bool IsValidTarget()
        {
            // Zero marks an NPC that cannot be attacked.
            if (creatureData.can_be_attack_ == 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        public double RecycleDelay { get; set; }

        public override void OnMoveComplete()
        {
            // Arriving at a move target stops any follow the AI was doing.
            aiComponent.StopFollow(this);
        }
    }
}
