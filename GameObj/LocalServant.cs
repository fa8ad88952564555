/*
 * Drives a servant on the local client that belongs to a LocalPlayer and leans on that owner. It
 * uses the owner's random numbers and MP, and outside SERVANT_PLATTING status it also uses the
 * owner's move target. Switch, summon, assist and click skills are gated on the owner's skill-op
 * switches and cooldowns, and attribute bonuses come from the owner's assist totals and servant
 * config. Skill start and charge events go to SkillSyncer when one is set. After a skill's end
 * stage or end, the servant picks its next action from the AI, its current target or the pending
 * move target, and ForceCancelSkill is ignored while isSwitching is set.
 */
using GameData.DataDefs;
using GameObj.Components;
using GameObj.Configs;
using GameCommon;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using CoreSystem.App;
using EngineCommon.Components;

namespace GameObj
{
    // 本地客户端玩家之副将
    public class LocalServant : Servant
    {
        /// <summary>
        /// Same object as skillComponent, created in InitLogicComponents and kept with its concrete
        /// type so ApplyLearnedSkillChanges can reach it; it is null until InitLogicComponents has
        /// run.
        /// </summary>
        protected LocalServantSkillComponent localplayerSkillComponent;

        public LocalServant(ServantInfo data, ServantItemData servantItemData, LocalPlayer player)
            : base(data, servantItemData, player)
        {
            // The base constructor has run by now; the class's attribute config supplies the job
            // passed to FromServantData and the floating attack value, and the data component is
            // then built over servantData and bound to this servant.
            var cfgAttr = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
            DefsHelper.ServantInfoHelper.FromServantData(data, servantItemData, cfgAttr.job_);
            atkFloat = cfgAttr.floating_atk_;
            dataComponent = new ServantDataComponent(servantData);
            dataComponent.Init(this);
        }

        private bool isEscortRecover = false;
        public bool GetIsEscortRecover
        {
            get { return isEscortRecover; }
            set { isEscortRecover = value; }
        }

        /// <summary>
        /// Set when a finished skill sends the servant forward in OnSkillEnd; cleared by
        /// OnMoveComplete and by DoRespawn.
        /// </summary>
        public bool IsAttendToAttack
        {
            get;
            set;
        }

        /// <summary>
        /// Null when owner is not a LocalPlayer; methods in this class call Owner without a null
        /// check, so they depend on owner being the LocalPlayer given to the constructor.
        /// </summary>
        public LocalPlayer Owner
        {
            get
            {
                if (owner is LocalPlayer)
                {
                    return owner as LocalPlayer;
                }

                return null;
            }
        }

        public override short GetRandom()
        {
            return Owner.GetRandom();
        }

        public override void DoDie(BaseObjectInfo killer, float timeOut, RespawnTypes respawnType
          , RespawnRecoveryTypes recoveryType)
        {
            base.DoDie(killer, timeOut, respawnType, recoveryType);
        }

        public override void DoRespawn(RespawnRecoveryTypes respawnType)
        {
            // Cleared before the base respawn so the respawned servant does not start out marked
            // as heading in to attack.
            IsAttendToAttack = false;
            base.DoRespawn(respawnType);
        }

        protected override void OnInitComplete()
        {
            // Multiplies the current scale component-wise by the role's scale, e.g. a local scale
            // of (1,1,1) with scale_ 1.5 becomes (1.5,1.5,1.5).
            var scale = new Vector3(RoleData.scale_, RoleData.scale_, RoleData.scale_);
            Transform.localScale = Vector3.Scale(Transform.localScale, scale);

            // The servant starts inactive once loaded and is then registered with the current
            // scene.
            Active = false;

            CurrScene.AddServant(this);
        }

        public override void ReEnterScene()
        {
            CurrScene.AddServant(this);

            // The spawn skill plays on the first re-entry after IsPlaySpawnSkill is set; clearing
            // the flag stops later re-entries from playing it again.
            if (IsPlaySpawnSkill)
            {
                PlaySpawnSkill(true);
                IsPlaySpawnSkill = false;
            }
        }

        public override void AssistServantAttrAppend()
        {
            // Only a servant in SERVANT_FIGHTTING status receives these bonuses; any other status
            // returns without changes.
            if (CurrServantStatus != ServantStatus.SERVANT_FIGHTTING)
            {
                return;
            }

            var atkChange = Owner.TotalAssistAttrs.GetResult(AttrTypes.ATTR_ATK);
            var defChange = Owner.TotalAssistAttrs.GetResult(AttrTypes.ATTR_DEF);
            var hpChange = Owner.TotalAssistAttrs.GetResult(AttrTypes.ATTR_HP);

            // Each owner assist total is scaled by this rate and truncated to int as the second
            // argument of AddAttrChange, e.g. an ATK total of 250 with rate 0.1 adds 25.
            var rate = ServantCfgHelper.Instance.servant_misc_cfg_.assist_attr_rate_;

            //统御属性
            AddAttrChange((sbyte)AttrTypes.ATTR_ATK, (int)(atkChange * rate), 0);
            AddAttrChange((sbyte)AttrTypes.ATTR_DEF, (int)(defChange * rate), 0);
            AddAttrChange((sbyte)AttrTypes.ATTR_HP, (int)(hpChange * rate), 0);

            //副将觉醒属性
            var servantgradeChange = (short)(servantData.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_hp_rate_ * 10000);
            // Grade times servant_grade_hp_rate_ times 10000, truncated to short, goes in as the
            // third argument, e.g. grade 3 with rate 0.02 gives 600.
            AddAttrChange((sbyte)AttrTypes.ATTR_HP, 0, servantgradeChange);

            //副将星技属性
            if (servantData.gradation_ > 0)
            {
                // gradation_ counts from 1 while the inheritance table is keyed from 0, so
                // gradation 2 reads key 1; only the first entry's hp_rate_ is used.
                var currDegreeCfgDic = ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_[(sbyte)(servantData.gradation_ - 1)];
                var servantStarChange = currDegreeCfgDic[0].hp_rate_;
                AddAttrChange((sbyte)AttrTypes.ATTR_HP, 0, servantStarChange);
            }
        }

        public void DragonTowerAttrInit()
        {
            // As with the assist bonuses, the activity bonuses apply only in SERVANT_FIGHTTING
            // status.
            if (CurrServantStatus != ServantStatus.SERVANT_FIGHTTING)
            {
                return;
            }

            var defendActivityData = Owner.FullPlayerData.activity_stats_.defend_data_;

            // The defend activity's atk, def and hp additions all go in through the third argument
            // of AddAttrChange.
            AddAttrChange((sbyte)AttrTypes.ATTR_ATK, 0, defendActivityData.atk_addition_);
            AddAttrChange((sbyte)AttrTypes.ATTR_DEF, 0, defendActivityData.def_addition_);
            AddAttrChange((sbyte)AttrTypes.ATTR_HP, 0, defendActivityData.hp_addition_);

            //恢复血量
            var hp = (int)(CreatureData.hp_ * (defendActivityData.hp_rate_ / 10000f));
            // hp_ is scaled by hp_rate_ in ten-thousandths, e.g. hp_ 8000 with hp_rate_ 2500 gives
            // 2000; a result of 0 or less is raised to 1 so SetHp never receives zero.
            if (hp <= 0)
            {
                hp = 1;
            }

            SetHp(hp);
        }

        public override void ForceCancelSkill()
        {
            // While isSwitching is set, forced cancels are ignored; PlaySummonSkill clears the
            // flag first when it needs its own cancel to go through.
            if (isSwitching)
            {
                return;
            }

            base.ForceCancelSkill();
        }

        public override bool PlaySwitchSkill(bool isGaming, long id)
        {
            // Fails on id 0, when the owner has switch skills disabled, or while the owner's
            // switch cooldown is running.
            if (id == 0 || Owner.SkillOpIsEnable(SkillOpTypes.SWITCH_SKILL) == false)
            {
                return false;
            }

            if (Owner.CheckSwitchCD() == false)
            {
                return false;
            }

            // The owner's switch cooldown starts before the base call, so it is spent even if
            // base.PlaySwitchSkill returns false.
            Owner.StartSwitchCD();

            return base.PlaySwitchSkill(isGaming, id);
        }

        //副将上场压阵
        public bool PlaySummonSkill(long id)
        {
            // id is the guid of the servant to bring in next and must be neither 0 nor this
            // servant's own id.
            if (id == 0 || CreatureData.id_ == id)
            {
                //guid不可以是玩家自己
                return false;
            }

            //是否处在压阵cd中
            if (Owner.CheckSummonCD() == false)
            {
                return false;
            }

            // The summon cooldown starts here, before the skill is tried, so a failed PlaySkill
            // below still uses it up.
            Owner.StartSummonCD();

            nextServantGuid = id;//下一个使用guid
            // isSwitching is cleared so the following ForceCancelSkill actually cancels the
            // current skill instead of being ignored.
            isSwitching = false;

            ForceCancelSkill();

            Animation.ResetAnimation();
            Animation.ForceApply();

            DebugHelper.Log("副将:播放压阵召唤技能" + RoleData.summon_skill_id_);
            // The summon skill is aimed at the current position offset by Direction; if it fails,
            // isSwitching stays false.
            if (PlaySkill(RoleData.summon_skill_id_, 1, Pos + Direction) != ErrorNoDefs.NO_ERROR)
            {
                return false;
            }

            // From here until OnSkillOver sees the summon skill end, ForceCancelSkill is ignored.
            isSwitching = true;

            animation.ForceApply();

            return true;
        }

        public override bool PlayAssistSkill(Servant caller, Vector3 targetPos)
        {
            // Assist skills are refused while the owner has ASSIST_SKILL disabled.
            if (!Owner.SkillOpIsEnable(SkillOpTypes.ASSIST_SKILL))
            {
                return false;
            }

            return base.PlayAssistSkill(caller, targetPos);
        }

        protected virtual void UpdateCameraSwitch()
        {
            // Runs every frame from OnUpdate but only does work after showModified has been set.
            if (showModified == false)
            {
                return;
            }

            // An inactive servant or one in SERVANT_PLATTING status drops the request without
            // moving the camera.
            if (isActive == false || CurrServantStatus == ServantStatus.SERVANT_PLATTING)
            {
                showModified = false;
                return;
            }

            var camera = AppInstance.sceneCamera.GetComponent<ThirdPersonCamera>();
            // If the scene camera has no ThirdPersonCamera, showModified stays set and the camera
            // switch is tried again next frame.
            if (camera != null)
            {
                showModified = false;
                camera.LookAtTarget = prefab.transform;
            }
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            UpdateCameraSwitch();
        }

        #region 技能处理
        public override void OnSkillStart(SkillCfgDataHelper cfgData, int skillLevel, int skillLearnID
          , SkillLevelDataHelper levelData, Vector3 targetPos, bool ignoreEndStage)
        {
            //技能开始,重设朝向目标的朝向时间
            aiComponent.ResetFaceTo();

            // Ultimate skills are reported to the scene before any syncing happens.
            if (cfgData.data.type_ == (sbyte)SkillTypes.ULT)
            {
                CurrScene.OnPlayUltSkill(this);
            }

            // With no SkillSyncer nothing is forwarded, and the assist skill is never forwarded.
            if (SkillSyncer == null || cfgData.data.id_ == AssistSkillID)
            {
                return;
            }

            SkillSyncer.OnSkillStart(this, cfgData, skillLevel
              , skillLearnID, levelData, targetPos, ignoreEndStage);
        }

        public override void OnSkillOver(SkillCfgDataHelper cfgData)
        {
            base.OnSkillOver(cfgData);

            if (RoleData == null)
            {
                return;
            }

            // The skill id is checked against switch, summon and spawn in that order; any of the
            // three clears isSwitching, and only the switch skill also tells the scene, when
            // CurrScene is set.
            if (RoleData.switch_skill_id_ == cfgData.data.id_)
            {
                isSwitching = false;

                //上场技能
                if (CurrScene != null)
                {
                    CurrScene.OnSwitchSkillEnd(this);
                }
            }
            else if (RoleData.summon_skill_id_ == cfgData.data.id_)
            {
                //压阵
                isSwitching = false;
            }
            else if (RoleData.spawn_skill_id_ == cfgData.data.id_)
            {
                //出生
                isSwitching = false;
            }
        }

        public override void OnSkillEndStage(SkillCfgDataHelper cfgData)
        {
            base.OnSkillEndStage(cfgData);

            // A queued waiting skill takes over, so nothing else is started here.
            if (skillComponent.WaitingSkillID != 0)
            {
                return;
            }

            // In SERVANT_PLATTING status the AI is not asked; the servant fires a click skill at
            // its current target, provided it has one and is ready.
            if (CurrServantStatus == ServantStatus.SERVANT_PLATTING)
            {
                var currEnemy = aiComponent.GetCurrentTarget(this);
                if (currEnemy == null)
                {
                    return;
                }

                if (IsReady() == false)
                {
                    return;
                }

                PlaySkill(SkillOpTypes.CLICK, currEnemy.Pos);
                return;
            }

            // Any other status hands the next decision to the AI component.
            aiComponent.RequestAi(this);

        }

        public override void OnSkillEnd(SkillCfgDataHelper cfgData)
        {
            base.OnSkillEnd(cfgData);

            // Servants in SERVANT_PLATTING status and those with a queued skill do not move after
            // a skill.
            if (CurrServantStatus == ServantStatus.SERVANT_PLATTING || skillComponent.WaitingSkillID != 0)
            {
                return;
            }

            // A pending move target is resumed first; otherwise a skill flagged end_move_forward_
            // sends the servant forward by 5 and marks it as heading in to attack.
            if (IsMoveTargetEnable())
            {
                GetMoveTargetInfo().Execute(this);
            }
            else
            {
                if (cfgData.data.end_move_forward_)
                {
                    IsAttendToAttack = true;
                    moveComponent.MoveForward(this, 5);
                }
            }
        }
        #endregion

        public void ApplyLearnedSkillChanges(Map<int, LearnedSkill> changes)
        {
            // Needs InitLogicComponents to have run, since that is where localplayerSkillComponent
            // is set; the dirty flag marks the learned-skill data as changed.
            localplayerSkillComponent.ApplyLearnedSkillChanges(this, changes);
            ServantDataComponent.SkillLearnDataDirty = true;
        }

        //技能蓄力
        public override void OnSkillStorePowerBegin(double duration)
        {
            // Charge begin, level and end are only passed on to SkillSyncer; with no syncer set
            // they do nothing, and the base versions are not called.
            if (SkillSyncer != null)
            {
                SkillSyncer.OnSkillStorePowerBegin(this, duration);
            }
        }

        //蓄力层切换
        public override void OnSkillStorePowerLevel(int level)
        {
            if (SkillSyncer != null)
            {
                SkillSyncer.OnSkillStorePowerLevel(this, level);
            }
        }

        public override void OnSkillStorePowerEnd()
        {
            if (SkillSyncer != null)
            {
                SkillSyncer.OnSkillStorePowerEnd(this);
            }
        }

        public override MoveTargetInfo GetMoveTargetInfo()
        {
            // A servant in SERVANT_PLATTING status keeps its own move target; any other status
            // reads and writes the owner's, so servant and owner follow one target.
            if (CurrServantStatus == ServantStatus.SERVANT_PLATTING)
            {
                return base.GetMoveTargetInfo();
            }

            return Owner.GetMoveTargetInfo();
        }

        public override void SetMoveTargetInfo(MoveTargetInfo info)
        {
            // Mirrors GetMoveTargetInfo: the info is stored on the servant only in
            // SERVANT_PLATTING status, otherwise on the owner.
            if (CurrServantStatus == ServantStatus.SERVANT_PLATTING)
            {
                base.SetMoveTargetInfo(info);
            }
            else
            {
                Owner.SetMoveTargetInfo(info);
            }
        }

        public override void MoveToNpc(short sceneNo, short npcClassID, EventCall events)
        {
            var currSceneNo = CurrScene.GetSceneNo();

            #region 副将随玩家去其他场景
            // Same scene: head straight for the first NPC the scene lists for this class; with no
            // NPC list the request is logged and dropped.
            if (currSceneNo == sceneNo)
            {
                var npcList = CurrScene.GetNpcs(npcClassID);
                if (npcList == null)
                {
                    DebugHelper.Log("场景内无目标类型的NPC,当前场景:" + CurrScene.GetSceneNo()
                      + ", ClassID: " + (ushort)npcClassID);
                    return;
                }

                MoveToNpc(npcList[0], events);
                return;
            }

            // Cross-scene: this fills the target returned by GetMoveTargetInfo, which outside
            // SERVANT_PLATTING status belongs to the owner.
            var info = GetMoveTargetInfo();

            var targetPos = new Vector3();

            // Without a transport point straight to the target scene, the scene route is fetched
            // and the walk aims at the transport point for the route's first scene; sceneNo then
            // names that first scene, and MoveTargetInfo walks the rest of the route as scenes are
            // reached.
            if (CurrScene.GetTransportPos(sceneNo, ref targetPos) == false)
            {
                info.sceneNoList = CurrScene.GetDestSceneWay(sceneNo);

                if (CurrScene.GetTransportPos(info.sceneNoList[0], ref targetPos) == false)
                {
                    DebugHelper.Log("没有指定的传送点,当前场景:" + CurrScene.GetSceneNo() + ",目标场景:" + sceneNo);
                    return;
                }

                sceneNo = info.sceneNoList[0];
            }

            info.targetType = MoveTargetType.NPC;
            info.needKeepMove = true;

            info.sceneNo = sceneNo;
            info.npcClassID = npcClassID;
            // npc is left null so that MoveTargetInfo.ExecuteNpcTarget looks the NPC up again once
            // the servant is in the right scene; targetPos here holds the transport point.
            info.npc = null;
            info.events = events;
            info.targetPos = targetPos;

            moveComponent.Move(this, targetPos, 0);
            #endregion
        }

        public override void MoveToPos(short sceneNo, Vector3 targetPos, bool needKeepMove, EventCall events)
        {
            var currSceneNo = CurrScene.GetSceneNo();

            // Same-scene moves go to the overload that takes only a position.
            if (currSceneNo == sceneNo)
            {
                MoveToPos(targetPos, needKeepMove, events);
                return;
            }

            var info = GetMoveTargetInfo();

            // Cross-scene handling matches MoveToNpc: GetTransportPos overwrites targetPos with
            // the transport point, and a missing direct point falls back to the route's first
            // scene.
            if (CurrScene.GetTransportPos(sceneNo, ref targetPos) == false)
            {
                info.sceneNoList = CurrScene.GetDestSceneWay(sceneNo);

                if (CurrScene.GetTransportPos(info.sceneNoList[0], ref targetPos) == false)
                {
                    DebugHelper.Log("没有指定的传送点,当前场景:" + CurrScene.GetSceneNo()
                      + ",目标场景:" + sceneNo);
                    return;
                }

                sceneNo = info.sceneNoList[0];
            }

            info.targetType = MoveTargetType.POS;
            info.needKeepMove = needKeepMove;

            info.sceneNo = sceneNo;
            info.targetPos = targetPos;
            info.events = events;

            moveComponent.Move(this, targetPos, 0);
        }

        public override void OnMoveComplete()
        {
            // Only clears the attack-advance flag; the base version is not called.
            IsAttendToAttack = false;
        }

        public override void OnMoveCannotArrive() { }
        public override ErrorNoDefs AiGetNextSkill(ref SkillPlayRequest request)
        {
            // Choice order: not ready fails, a skill the AI has already readied wins, then a combo
            // follow-up of the playing skill, then the click skill.
            if (IsReady() == false)
            {
                return ErrorNoDefs.NOT_READY_OR_USEABLE;
            }

            if (aiComponent.aiReadySkill.Enable())
            {
                request = aiComponent.aiReadySkill;
                return ErrorNoDefs.NO_ERROR;
            }

            #region 可连击技能
            SkillOpTypes opType = SkillOpTypes.CLICK;
            int skillID = PlayingSkillID;

            int nextSkillID = 0;
            int skillLevel = 0;

            if (skillID != 0)
            {
                // A combo follow-up inherits the playing skill's level, hit rate, hit value,
                // time-related value and hurt flag, and sets ignoreEndStage; its result is
                // returned even on error, so a failed combo does not fall through to the plain
                // click skill.
                nextSkillID = SkillComboCfgHelper.Instance.GetNextSkill(skillID, opType);
                if (nextSkillID != 0)
                {
                    skillLevel = skillComponent.PlayingSkillLevel;

                    var res = skillComponent.InitSkillPlayRequest(this, nextSkillID
                      , skillLevel, ref request);
                    if (res == ErrorNoDefs.NO_ERROR)
                    {
                        request.hitRate = skillComponent.PlayingSkillHitRate;
                        request.hitVal = skillComponent.PlayingSkillHitVal;
                        request.timeRelatedVal = skillComponent.PlayingSkillTimeRelatedVal;
                        request.hurtEnable = skillComponent.PlayingSkillHurtEnable;
                        request.ignoreEndStage = true;
                    }
                    return res;
                }
            }
            #endregion

            // The owner's click switch is checked only for a fresh skill, not for a combo
            // follow-up.
            if (!Owner.SkillOpIsEnable(opType))
            {
                return ErrorNoDefs.NOT_READY_OR_USEABLE;
            }

            nextSkillID = GetSkillByOpType((sbyte)opType);
            if (nextSkillID != 0)
            {
                // Level 1 is used before the owner reaches GAME_ON_GAMING stage or in local mode;
                // otherwise the skill must be learned and its learned level is used, and an
                // unlearned skill is reported as not usable.
                if (Owner.FullPlayerData.game_stage_ < (sbyte)PlayerGameStage.GAME_ON_GAMING || LocalPlayerCfgHelper.Instance.localMode)
                {
                    skillLevel = 1;
                }
                else
                {
                    var learnedSkill = GetLearnedSkill(nextSkillID);
                    if (learnedSkill == null)
                    {
                        return ErrorNoDefs.NOT_READY_OR_USEABLE;
                    }
                    skillLevel = learnedSkill.skill_level_;
                }

                var res = skillComponent.InitSkillPlayRequest(this, nextSkillID
                  , skillLevel, ref request);
                if (res == ErrorNoDefs.NO_ERROR)
                {
                    request.ignoreEndStage = false;
                }
                return res;
            }

            return ErrorNoDefs.NOT_READY_OR_USEABLE;
        }

        protected override void InitLogicComponents()
        {
            // Both branches run the base setup; a servant in SERVANT_PLATTING status also gets the
            // HURT limit and the HURT_FASTMOVE_FUKONG_DAODI BaTi level.
            if (CurrServantStatus != ServantStatus.SERVANT_PLATTING)
            {
                base.InitLogicComponents();
            }
            else
            {
                base.InitLogicComponents();
                //压阵将 添加受击限制与霸体
                AddLimit(LimitTypes.HURT);
                AddBaTi(BatiLevel.HURT_FASTMOVE_FUKONG_DAODI);
            }


            // Assigned after the base setup, so from here on skillComponent refers to this
            // LocalServantSkillComponent built from the servant's learned skills.
            skillComponent = localplayerSkillComponent = new LocalServantSkillComponent(
              this, ServantData.learned_skills_);

            DebugHelper.Log("本地副将:" + servantItemData.class_id_ + "," + CreatureData.hp_);
        }

        public override short GetMP()
        {
            // MP lives on the owner; the servant reads and changes the owner's pool.
            return Owner.GetMP();
        }

        public override void ChangeMP(int val)
        {
            Owner.ChangeMP(val);

            // After the owner's MP changes, the servant's ShowDataDirty is set.
            ShowDataDirty = true;
        }
    }
}
