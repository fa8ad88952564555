/*
 * Models a servant creature owned by a Player, built from ServantInfo plus item data whose learned
 * skills are indexed by operation type at construction. Role config is looked up on first need and
 * also yields weapon resource ids, a cloth skin path and the assist skill id from the role's
 * initial equipment. PlaySkill continues a power-store or combo chain from the skill now playing,
 * and otherwise uses the skill learned for the requested op; the owner's gates decide whether the
 * op may run and whether it hurts. Switching and summoning other servants consult and consume the
 * owner's cooldowns and summon counts, then hand off to the scene, and anger is kept on the owner.
 * isSwitching is true while a switch, spawn or assist skill is under way, and makes the servant
 * unattackable.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using GameData.DataDefs;
using GameObj.Assistant;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using GameObj.SyncBehavior;
using GameCommon;
using UnityEngine;

namespace GameObj
{
    public class Servant : Creature
    {
        /// <summary>
        /// Holds the cooldowns, summon counts and anger this servant defers to; set to null in
        /// Destroy.
        /// </summary>
        protected Player owner;
        /// <summary>
        /// Key for the role config lookup. Set it before RoleData or InitRoleCfg is first used,
        /// since the looked-up config is cached.
        /// </summary>
        public int RoleID;
        protected EquipComponent equipComponent;
        protected ServantInfo servantData;
        protected TalentComponent talentcomponent;
        protected FateRelationComponent faterelationComponent;

        private RoleCfgData roleCfgData;
        protected ServantItemData servantItemData;

        public Servant(ServantInfo data, ServantItemData servant, Player player)
            : base(data)
        {
            owner = player;
            data.type_flag_ = BaseTypePolicy.GenType(0, 3, 0);
            servantData = data;
            servantItemData = servant;
            // learnedSkillIdx is initialized by its field initializer before this body runs. If
            // two learned skills share an op type, the one enumerated last wins.
            var iter = servantItemData.learned_skills_.GetEnumerator();
            while (iter.MoveNext())
            {
                learnedSkillIdx[iter.Current.Value.op_type_] = iter.Current.Key;
            }
        }

        public ServantStatus CurrServantStatus
        {
            get
            {
                return (ServantStatus)servantItemData.status_;
            }
        }

        public ServantItemData ServantItemData
        {
            get
            {
                return servantItemData;
            }
        }

        /// <summary>
        /// Casts the base data component, so it throws InvalidCastException if that component is
        /// not a ServantDataComponent.
        /// </summary>
        protected ServantDataComponent ServantDataComponent
        {
            get
            {
                return (ServantDataComponent)dataComponent;
            }
        }

        public ServantInfo ServantData
        {
            get
            {
                return servantData;
            }
        }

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

        protected bool isPlaySpawnSkill = false;
        protected bool isSwitching = false;
        public Servant CurrServant = null;

        public bool IsPlaySpawnSkill
        {
            get { return isPlaySpawnSkill; }
            set { isPlaySpawnSkill = value; }
        }

        /// <summary>
        /// In assist status, the passed id is ignored in favour of the role's assist AI, which
        /// requires RoleData to be a ServantRoleCfgData.
        /// </summary>
        public void InitAiID(int aiID)
        {
            if (CurrServantStatus != ServantStatus.SERVANT_ASSIST)
            {
                creatureData.ai_id_ = aiID;
            }
            else
            {
                creatureData.ai_id_ = ((ServantRoleCfgData)RoleData).assist_ai_id_;
            }
        }

        public ItemDataBase GetEquipItem(sbyte pos)
        {
            return equipComponent.Get(pos);
        }

        public Map<sbyte, ItemDataBase> GetWearEquip()
        {
            return equipComponent.GetWearEquip();
        }

        public virtual bool MatchEquip(ItemDataBase newItem)
        {
            return equipComponent.MatchEquip(newItem, this);
        }

        /// <summary>
        /// Marks equip data dirty after the change so the data component knows the equipment
        /// differs.
        /// </summary>
        public void ApplyEquipChanges(Map<sbyte, ItemDataBase> changes)
        {
            equipComponent.ApplyChanges(this, changes);
            ServantDataComponent.EquipDataDirty = true;
        }

        public GameObject GetWeaponObj()
        {
            return weaponComponent.rightWeapon.gameObject;
        }

        /// <summary>
        /// These overloads pass -1 as the trail index.
        /// </summary>
        public void EnableLeftWeaponTail(bool onOff)
        {
            EnableLeftWeaponTail(onOff, -1);
        }

        public void EnableRightWeaponTail(bool onOff)
        {
            EnableRightWeaponTail(onOff, -1);
        }

        public void EnableLeftWeaponTail(bool onOff, int TrailIdx)
        {
            weaponComponent.EnableLeftTrail(onOff, TrailIdx);
        }

        public void EnableRightWeaponTail(bool onOff, int TrailIdx)
        {
            weaponComponent.EnableRightTrail(onOff, TrailIdx);
        }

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
        /// Returns 1 when the skill has no learn data; otherwise the rate is computed from the
        /// learn data, level and this servant's item data.
        /// </summary>
        public override double InitSkillHitRate(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            if (learnData == null)
            {
                return 1;
            }
            double val = CalcFunctionHelper.Instance.CalcSkillHurtRate(learnData, skillLevel, servantItemData);
            return val;
        }

        /// <summary>
        /// Returns -1 when there is no learn data, instead of computing a value.
        /// </summary>
        public override double InitSkillTimeRelatedVal(SkillCfgDataHelper cfg, int skillLevel, SkillLevelDataHelper levelData, SkillLearnCfgData learnData)
        {
            if (learnData == null)
            {
                return -1;
            }
            double val = CalcFunctionHelper.Instance.CalcSkillTimeRelatedVal(learnData, skillLevel, servantItemData);
            return val;
        }

        /// <summary>
        /// Each hand's trail is switched on only when the stage gives a non-negative trail id. A
        /// null stage turns both trails off. The base handler runs after the trails are set.
        /// </summary>
        public override void OnSkillStageChange(SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int PlayingSkillLevel, EventDataList eventDataLst)
        {
            if (stageData != null && stageData.data.left_weapon_tail_id_ >= 0)
            {
                EnableLeftWeaponTail(true, stageData.data.left_weapon_tail_id_);
            }
            else
            {
                EnableLeftWeaponTail(false);
            }

            if (stageData != null && stageData.data.right_weapon_tail_id_ >= 0)
            {
                EnableRightWeaponTail(true, stageData.data.right_weapon_tail_id_);
            }
            else
            {
                EnableRightWeaponTail(false);
            }

            base.OnSkillStageChange(cfgData, stageData, PlayingSkillLevel, eventDataLst);
        }

        public override void OnSkillOver(SkillCfgDataHelper cfgData)
        {
            base.OnSkillOver(cfgData);

            // Both trails are turned off whichever skill ended.
            EnableLeftWeaponTail(false);
            EnableRightWeaponTail(false);

            // The assist servant leaves when its assist skill ends, as a failed assist does.
            if (cfgData.data.id_ == AssistSkillID && this != owner.CurrServant)
            {
                // Clearing isSwitching with the servant hidden and inactive matches what
                // PlayAssistSkill does when its skill fails to start.
                isSwitching = false;
                Active = false;
                Show(false);
            }
        }

        /// <summary>
        /// Besides the role lookup, it walks the initial equipment: items lacking config or equip
        /// data are skipped. A weapon sets the hand resource ids and cloth sets skinPath, while
        /// helmet, accessory and shoes change nothing.
        /// </summary>
        protected void InitRoleCfg()
        {
            if (roleCfgData != null)
            {
                return;
            }
            roleCfgData = ServantCfgHelper.Instance.GetRoleCfg(RoleID);
            if (roleCfgData == null)
            {
                throw new Exception("副将角色配置不存在:" + RoleID.ToString());
            }

            List<RoleInitEquipData> dataList = roleCfgData.init_equips_;
            for (int i = 0; i < dataList.Count; ++i)
            {
                RoleInitEquipData data = dataList[i];
                ItemCfgDataHelper itemCfg = ItemCfgHelper.Instance.Get(data.class_id_);
                if (itemCfg == null || itemCfg.equipData == null)
                {
                    continue;
                }
                var equip = itemCfg.equipData;

                int resID = equip.res_id_;
                switch (equip.equip_pos_)
                {
                    case (int)EquipPos.WEAPON:
                        InitWeaponResID(resID, equip.weapon_bind_type_);
                        break;
                    case (int)EquipPos.HELMET:
                        break;
                    case (int)EquipPos.CLOTH:
                        // Because InitResCfg fills skinPath only while it is null, this cloth skin
                        // takes precedence over the role resource's default skin.
                        skinPath = EquipResCfgHelper.Instance.GetPath(resID);
                        break;
                    case (int)EquipPos.ACCESSORY:
                        break;
                    case (int)EquipPos.SHOES:
                        break;
                }
            }

            // Stays 0 when no learned skill has the assist op type, since GetSkillByOpType returns
            // 0 for an unknown op.
            AssistSkillID = GetSkillByOpType((sbyte)SkillOpTypes.ASSIST_SKILL);
        }

        /// <summary>
        /// Bind type 0 equips both hands; for example, resID 500 with bind type 0 sets left and
        /// right to 500. Unlisted bind types change nothing.
        /// </summary>
        private void InitWeaponResID(int resID, sbyte bindType)
        {
            switch (bindType)
            {
                case 0:
                    WeaponResIDLeft = resID;
                    WeaponResIDRight = resID;
                    break;
                case (int)GlobalHand.Left:
                    WeaponResIDLeft = resID;
                    break;
                case (int)GlobalHand.Right:
                    WeaponResIDRight = resID;
                    break;
            }
        }

        protected override void InitResCfg()
        {
            // Calling InitRoleCfg first lets a cloth skin from initial equipment be in place
            // before the null check on skinPath.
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

            // Created after the base components. Talents come from ServantInfo, while fate
            // relations come from the item data.
            equipComponent = new EquipComponent();
            equipComponent.Init(this);
            talentcomponent = new TalentComponent(ServantData.learned_talents_);
            talentcomponent.Init(this);
            faterelationComponent = new FateRelationComponent(servantItemData.fate_relation_);
            faterelationComponent.Init(this);

            animation.GroupId = RoleResData.res_id_;
            // Copies the resource id into the creature data so it matches the loaded resource
            // config.
            creatureData.res_id_ = this.RoleResData.res_id_;

            // A virtual hook that runs last in component setup; it is empty here.
            AssistServantAttrAppend();
        }

        public virtual void AssistServantAttrAppend()
        {
        }

        public override bool IsReady()
        {
            return isObjectReady && isActive;
        }

        public override bool IsAttackable()
        {
            // Not attackable while any switch, spawn or assist skill it started is in progress.
            return !isSwitching && base.IsAttackable();
        }

        protected override void OnAssetLoaded()
        {
            base.OnAssetLoaded();
            CategoryHelper.Attach(Transform, "Player", true);
            // Named by role config id, unlike Player, which uses the creature id.
            prefab.name = "Servant_" + roleCfgData.id_;
            IdleSpeed = roleCfgData.misc_data_.idle_speed_;
            FightSpeed = roleCfgData.misc_data_.fight_speed_;
            DataSpeed = roleCfgData.misc_data_.idle_speed_;
        }

        protected override void OnInitComplete()
        {
            base.OnInitComplete();

            Vector3 scale = new Vector3(roleCfgData.scale_, roleCfgData.scale_, roleCfgData.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, scale);

            // Registers first, then plays the spawn skill at most once, because the flag is
            // cleared after playing. ReEnterScene follows the same rule.
            CurrScene.AddServant(this);
            if (IsPlaySpawnSkill)
            {
                PlaySpawnSkill(true);
                IsPlaySpawnSkill = false;
            }

            atkFloat = JobAttrCfgHelper.Instance.Get(ServantData.job_).floating_atk_;
        }

        public override void ReEnterScene()
        {
            CurrScene.AddServant(this);
            if (IsPlaySpawnSkill)
            {
                PlaySpawnSkill(true);
                IsPlaySpawnSkill = false;
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            owner = null;
        }

        /// <summary>
        /// Set by PlaySwitchSkill to the id of the servant being switched to; the one-argument
        /// overload sets 0.
        /// </summary>
        protected long nextServantGuid = 0;
        public long NextServantGuid
        {
            get
            {
                return nextServantGuid;
            }
        }

        /// <summary>
        /// The role's switch and spawn skills skip the base play limit; other skills go through it.
        /// </summary>
        public override bool CheckPlaySkillLimit(int skillID, int batiLevel)
        {
            if (RoleData != null)
            {
                if (RoleData.switch_skill_id_ == skillID ||
                    RoleData.spawn_skill_id_ == skillID)
                {
                    return true;
                }
            }
            return base.CheckPlaySkillLimit(skillID, batiLevel);
        }

        public bool PlaySwitchSkill(bool isGaming)
        {
            return PlaySwitchSkill(isGaming, 0);
        }

        /// <summary>
        /// Refuses when the id is this servant's own. It records the target id, cancels any current
        /// skill and resets animation before playing the switch skill at level 1 aimed one
        /// direction vector ahead. isSwitching is set only if play succeeds. When not gaming, the
        /// animation speed is set to -1.
        /// </summary>
        public virtual bool PlaySwitchSkill(bool isGaming, long id)
        {
            if (CreatureData.id_ == id)
            {
                return false;
            }

            nextServantGuid = id;
            ForceCancelSkill();
            Animation.ResetAnimation();
            Animation.ForceApply();

            DebugHelper.Log("召唤副将,播放切换技能" + roleCfgData.switch_skill_id_);

            if (PlaySkill(roleCfgData.switch_skill_id_, 1, Pos + Direction) != ErrorNoDefs.SC_OK)
            {
                return false;
            }
            animation.ForceApply();
            isSwitching = true;
            if (!isGaming)
            {
                animation.Speed = -1;
            }
            return true;
        }

        /// <summary>
        /// Op type to skill id, filled in the constructor from the item data's learned skills.
        /// </summary>
        private Map<sbyte, int> learnedSkillIdx = new Map<sbyte, int>();

        /// <summary>
        /// Looks up level data in ServantInfo's learned skills, whereas learnedSkillIdx was built
        /// from the item data. Returns null when the skill is absent.
        /// </summary>
        public LearnedSkill GetLearnedSkill(int skillID)
        {
            LearnedSkill data = null;
            ServantData.learned_skills_.TryGetValue(skillID, out data);
            return data;
        }

        /// <summary>
        /// Returns 0 for an op type with no learned skill; callers treat 0 as not learned.
        /// </summary>
        public int GetSkillByOpType(sbyte opType)
        {
            int idx = 0;
            learnedSkillIdx.TryGetValue(opType, out idx);
            return idx;
        }

        public int AssistSkillID = 0;

        /// <summary>
        /// Refuses if already shown or if the caller is itself. It appears beside the caller's
        /// target point with the caller's facing and plays AssistSkillID at its learned level, or
        /// level 0 with a warning. If the skill fails to start, it is hidden and deactivated again.
        /// OnSkillOver hides it when the assist skill ends, unless it is the owner's current
        /// servant.
        /// </summary>
        public virtual bool PlayAssistSkill(Servant caller, Vector3 targetPos)
        {
            if (IsShow || this == caller)
            {
                return false;
            }

            Show(true);
            Active = true;
            // 清理进入游戏状态
            EnterGameState(1);

            Pos = caller.GetCanMovePos(targetPos);
            Direction = caller.Direction;

            isSwitching = false;
            ForceCancelSkill();
            Animation.ResetAnimation();
            Animation.ForceApply();

            int level = 0;
            var skillData = GetLearnedSkill(AssistSkillID);
            if (skillData != null)
            {
                level = skillData.skill_level_;
            }
            else
            {
                DebugHelper.LogWarning("未配置学习的压阵技能:" + AssistSkillID + "," + creatureData.name_);
            }

            if (PlaySkill(AssistSkillID, level, Pos + Direction) != ErrorNoDefs.SC_OK)
            {
                Active = false;
                Show(false);
                return false;
            }
            isSwitching = true;
            animation.ForceApply();

            return true;
        }

        /// <summary>
        /// Does nothing until role config is loaded. Unlike the switch skill, it targets Pos itself
        /// rather than a point ahead.
        /// </summary>
        public virtual void PlaySpawnSkill(bool isGaming)
        {
            if (roleCfgData == null)
            {
                return;
            }

            isSwitching = false;
            ForceCancelSkill();
            Animation.ResetAnimation();
            Animation.ForceApply();

            DebugHelper.Log("播放出场技能" + roleCfgData.spawn_skill_id_);

            if (PlaySkill(roleCfgData.spawn_skill_id_, 1, Pos) != ErrorNoDefs.SC_OK)
            {
                return;
            }
            isSwitching = true;
            animation.ForceApply();
            if (!isGaming)
            {
                animation.Speed = -1;
            }
        }

        /// <summary>
        /// Three paths. If a power-store skill is playing, the next skill comes from its store
        /// level and carries over the current level and hit values, and the current skill is
        /// cancelled even when no next skill exists. If another skill is playing, a combo follow-up
        /// for this op carries the same values and sets ignoreEndStage. Otherwise, or when no
        /// follow-up was found, the op's own learned skill is used.
        /// </summary>
        public override ErrorNoDefs PlaySkill(SkillOpTypes opType, Vector3 targetPos)
        {
            if (!IsReady() || !owner.SkillOpIsEnable(opType))
            {
                return ErrorNoDefs.SC_GOBJ_SKILL_OP_DISABLE;
            }
            var reqData = new SkillPlayRequest();
            var playingSkillID = PlayingSkillID;
            int nextSkillID = 0;
            int skillLevel = 0;
            if (playingSkillID != 0)
            {
                if (PlayingSkill.data.type_ == (sbyte)SkillTypes.POWER_STORE)
                {
                    nextSkillID = PowerStoreCfgHelper.Instance.GetNextSkill(playingSkillID, StorePowerLevel);
                    if (nextSkillID != 0)
                    {
                        skillLevel = skillComponent.PlayingSkillLevel;
                        var errNo = skillComponent.InitSkillPlayRequest(this, nextSkillID, skillLevel
                            , ref reqData);
                        if (errNo != ErrorNoDefs.SC_OK)
                        {
                            return errNo;
                        }
                        reqData.hitRate = skillComponent.PlayingSkillHitRate;
                        reqData.hitVal = skillComponent.PlayingSkillHitVal;
                        reqData.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        reqData.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                    }
                    // If a power-store skill has no next skill at its store level, it is cancelled
                    // here and the fallback below starts the op's own skill.
                    skillComponent.ForceCancelSkill(this, true);
                }
                else
                {
                    nextSkillID = SkillComboCfgHelper.Instance.GetNextSkill(playingSkillID, opType);
                    if (nextSkillID != 0)
                    {
                        skillLevel = skillComponent.PlayingSkillLevel;
                        var errNo = skillComponent.InitSkillPlayRequest(this, nextSkillID, skillLevel
                            , ref reqData);
                        if (errNo != ErrorNoDefs.SC_OK)
                        {
                            return errNo;
                        }
                        reqData.hitRate = skillComponent.PlayingSkillHitRate;
                        reqData.hitVal = skillComponent.PlayingSkillHitVal;
                        reqData.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        reqData.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                        reqData.ignoreEndStage = true;
                    }
                }
            }

            if (nextSkillID == 0)
            {
                nextSkillID = GetSkillByOpType((sbyte)opType);
                if (nextSkillID == 0)
                {
                    return ErrorNoDefs.SC_GOBJ_SKILL_NOT_LEARN;
                }
                // Local mode plays at level 1 without consulting learned skills.
                if (LocalPlayerCfgHelper.Instance.localMode)
                {
                    skillLevel = 1;
                }
                else
                {
                    var learnInfo = GetLearnedSkill(nextSkillID);
                    if (learnInfo == null)
                    {
                        return ErrorNoDefs.SC_GOBJ_SKILL_NOT_LEARN;
                    }
                    skillLevel = learnInfo.skill_level_;
                }
                {
                    var errNo = skillComponent.InitSkillPlayRequest(this, nextSkillID, skillLevel
                        , ref reqData);
                    if (errNo != ErrorNoDefs.SC_OK)
                    {
                        return errNo;
                    }
                    reqData.ignoreEndStage = false;
                    // Only this fallback path asks the owner whether the op deals damage; chained
                    // skills inherit the playing skill's setting.
                    reqData.hurtEnable = owner.SkillOpIsHurtEnable(opType);
                }
            }
            // Set on every path just before play.
            reqData.targetPos = targetPos;

            return skillComponent.PlaySkill(this, reqData);
        }

        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            diePolicy = null;//覆盖基类
            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }

        /// <summary>
        /// Goes straight to DoDieTimeOut with the given respawn settings.
        /// </summary>
        public override void OnDieTimeOut(RespawnTypes respawnType, RespawnRecoveryTypes recoveryType)
        {
            DoDieTimeOut(respawnType, recoveryType);
        }

        public override int GetSpawnSkill()
        {
            return roleCfgData.spawn_skill_id_;
        }

        /// <summary>
        /// Defaults to level 1 for a skill this servant has not learned.
        /// </summary>
        public override int GetSkillLevel(int skillID)
        {
            LearnedSkill learnInfo = GetLearnedSkill(skillID);
            if (learnInfo == null)
            {
                return 1;
            }
            return learnInfo.skill_level_;
        }

        /// <summary>
        /// Linear search of the role config's skills; returns -1 when the id is not listed.
        /// </summary>
        public sbyte GetSkillOpType(int skillID)
        {
            for (int i = 0; i < roleCfgData.skill_datas_.Count; ++i)
            {
                var data = roleCfgData.skill_datas_[i];
                if (data.id_ == skillID)
                {
                    return data.op_type_;
                }
            }
            return -1;
        }

        /// <summary>
        /// 获取可以移动的坐标
        /// </summary>
        public override Vector3 GetCanMovePos(Vector3 targetPos)
        {
            return GetCanMovePos(targetPos, 0.3f);
        }

        /// <summary>
        /// Rejects id 0, its own id, and any call during the owner's switch cooldown. The cooldown
        /// starts before the scene switch is requested, so it runs whatever the scene does.
        /// </summary>
        public bool SwitchServant(long id)
        {
            if (id == 0 || CreatureData.id_ == id)
            {
                return false;
            }
            if (!owner.CheckSwitchCD())
            {
                return false;
            }
            owner.StartSwitchCD();
            CurrScene.DoSwitchServant(owner, id);
            return true;
        }

        /// <summary>
        /// Skips the id and cooldown checks and starts no cooldown.
        /// </summary>
        public bool SwitchServantWithoutCheck(long id)
        {
            CurrScene.DoSwitchServant(owner, id);
            return true;
        }

        /// <summary>
        /// The point lies distance units along the facing: from (0,0,0) facing (0,0,2) with
        /// distance 3, it is (0,0,3) before GetCanMovePos adjusts it.
        /// </summary>
        public bool SummonServant(long id, float distance)
        {
            var pos = GetCanMovePos(Pos + Direction.normalized * distance);
            return SummonServant(id, pos);
        }

        public bool SummonServant(long id, Vector3 targetPos)
        {
            if (id == 0 || CreatureData.id_ == id)
            {
                return false;
            }
            // Both the owner's summon cooldown and the remaining count for this id must allow it.
            // Both are consumed before the syncer and the scene are told.
            if (!owner.CheckSummonCD() || !owner.CheckSummonTimes(id))
            {
                return false;
            }
            owner.StartSummonCD();
            owner.DecreaseSummonTimes(id);

            // The syncer is optional; the scene summon happens either way.
            if (SkillSyncer != null)
            {
                SkillSyncer.OnSummonServant(this, id, targetPos);
            }
            CurrScene.DoSummonServant(this, id, targetPos);
            return true;
        }

        public bool SummonServantWithoutCheck(long id, float distance)
        {
            var pos = GetCanMovePos(Pos + Direction.normalized * distance);
            return SummonServantWithoutCheck(id, pos);
        }

        /// <summary>
        /// Consumes neither cooldown nor summon count and checks no ids.
        /// </summary>
        public bool SummonServantWithoutCheck(long id, Vector3 targetPos)
        {
            if (SkillSyncer != null)
            {
                SkillSyncer.OnSummonServant(this, id, targetPos);
            }
            CurrScene.DoSummonServant(this, id, targetPos);
            return true;
        }

        public override bool IsValidTarget()
        {
            // A servant in assist status is not a valid target.
            return !(CurrServantStatus == ServantStatus.SERVANT_ASSIST);
        }

        public override int GetTotalAngerVal()
        {
            // Anger is shared through the owner, so all of the owner's servants read and write one
            // value; setting it also marks show data dirty.
            return owner.GetTotalAngerVal();
        }

        public override void SetTotalAngerVal(int val, double duration)
        {
            owner.SetTotalAngerVal(val, duration);
            ShowDataDirty = true;
        }
    }
}
