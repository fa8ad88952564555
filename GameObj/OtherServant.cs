/*
 * Represents a servant owned by another player. The constructor merges the class attribute config
 * into the server data, sets the attack float and disables AI on the data. At init the servant is
 * scaled, hidden, and either added to the current scene or, with no scene, announced through
 * InitComplete. Assist, grade and star bonuses are added only while fighting and only when an
 * owner exists. Ending a switch or spawn skill clears the switching state.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData.DataDefs;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using GameCommon;
using UnityEngine;

namespace GameObj
{
    public class OtherServant : Servant
    {
        public OtherServant(ServantInfo data, ServantItemData servantItemData, OtherPlayer player)
            : base(data, servantItemData, player)
        {
            // Looked up by class id; the job from this config is used when filling the data below.
            var cfgAttr = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
            DefsHelper.ServantInfoHelper.FromServantData(data, servantItemData, cfgAttr.job_);
            atkFloat = cfgAttr.floating_atk_;
            // ai_id_ is cleared on the data so the base classes build no local AI for another
            // player's servant.
            data.ai_id_ = -1;
        }

        /// <summary>
        /// Raised only when OnInitComplete runs with no current scene.
        /// </summary>
        public event CoreSystem.Basis.Param1Handler<OtherServant> InitComplete;

        /// <summary>
        /// Null when the owner is not an OtherPlayer.
        /// </summary>
        public OtherPlayer Owner
        {
            get
            {
                if (owner is OtherPlayer)
                {
                    return owner as OtherPlayer;
                }

                return null;
            }
        }

        protected override void OnInitComplete()
        {
            var scale = new Vector3(RoleData.scale_, RoleData.scale_, RoleData.scale_);
            // Multiplies the current scale, so running this twice on one prefab would compound it.
            Transform.localScale = Vector3.Scale(Transform.localScale, scale);

            // Starts hidden until the scene shows it.
            Active = false;
            // Without a scene there is nowhere to register, so listeners are told through
            // InitComplete.
            if (CurrScene == null)
            {
                if (InitComplete != null)
                {
                    InitComplete(this);
                }
            }
            else
            {
                CurrScene.AddServant(this);
            }
        }

        protected override void InitLogicComponents()
        {
            base.InitLogicComponents();

            DebugHelper.Log("其它副将:" + servantItemData.class_id_ + "," + CreatureData.hp_);
        }

        public override void AssistServantAttrAppend()
        {
            // Owner is checked here, unlike in the local servant.
            if (CurrServantStatus != ServantStatus.SERVANT_FIGHTTING || owner == null)
            {
                return;
            }

            var atkChange = owner.TotalAssistAttrs.GetResult(AttrTypes.ATTR_ATK);
            var defChange = owner.TotalAssistAttrs.GetResult(AttrTypes.ATTR_DEF);
            var hpChange = owner.TotalAssistAttrs.GetResult(AttrTypes.ATTR_HP);

            // Each assist total is scaled and cast to short, dropping the fraction; for example,
            // 200 ATK at rate 0.3 adds 60.
            var rate = ServantCfgHelper.Instance.servant_misc_cfg_.assist_attr_rate_;

            //统御属性
            AddAttrChange((sbyte)AttrTypes.ATTR_ATK, (short)(atkChange * rate), 0);
            AddAttrChange((sbyte)AttrTypes.ATTR_DEF, (short)(defChange * rate), 0);
            AddAttrChange((sbyte)AttrTypes.ATTR_HP, (short)(hpChange * rate), 0);

            //副将觉醒属性
            var servantgradeChange = (short)(servantData.grade_ * ServantCfgHelper.Instance.servant_misc_cfg_.servant_grade_hp_rate_ * 10000);
            // grade_ × servant_grade_hp_rate_ × 10000 goes in as the third argument; for example,
            // grade 2 at 0.05 gives 1000.
            AddAttrChange((sbyte)AttrTypes.ATTR_HP, 0, servantgradeChange);

            //副将星技属性
            if (servantData.gradation_ > 0)
            {
            // Gradation 1 reads index 0, so configs are indexed one below the gradation.
            var currDegreeCfgDic = ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_[(sbyte)(servantData.gradation_ - 1)];
            // Takes the hp_rate_ of whichever entry enumeration yields first.
            var enumerator = currDegreeCfgDic.GetEnumerator();
            enumerator.MoveNext();
            var servantStarChange = enumerator.Current.Value.hp_rate_;
            AddAttrChange((sbyte)AttrTypes.ATTR_HP, 0, servantStarChange);
            }
        }

        public override void ReEnterScene()
        {
            // On re-entry the servant is registered again, and a pending spawn skill plays once
            // before its flag is cleared.
            CurrScene.AddServant(this);

            if (IsPlaySpawnSkill)
            {
                PlaySpawnSkill(true);
                IsPlaySpawnSkill = false;
            }
        }

        public override short GetRandom()
        {
            // Shares the owner's random sequence, so rolls match the owning player's.
            return owner.GetRandom();
        }

        public override void OnSkillOver(SkillCfgDataHelper cfgData)
        {
            base.OnSkillOver(cfgData);

            if (RoleData == null)
            {
                return;
            }

            // Only the switch and spawn skills end the switching state here; the scene is not
            // told.
            if (RoleData.switch_skill_id_ == cfgData.data.id_)
            {
                isSwitching = false;
            }
            else if (RoleData.spawn_skill_id_ == cfgData.data.id_)
            {
                //出生
                isSwitching = false;
            }
        }
    }
}
