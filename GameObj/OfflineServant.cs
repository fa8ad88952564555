/*
 * A servant of another player that carries a batch_id_ and keeps attacking by itself: after each
 * skill's end stage, unless a waiting skill is already queued, it fires a click skill at its
 * current AI target if it has one and is ready.
 */
using CoreSystem.Basis;
using GameData.DataDefs;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using GameCommon;
using UnityEngine;

namespace GameObj
{
    public class OfflineServant : OtherServant
    {
        public int batch_id_ = 0;

        public OfflineServant(ServantInfo data, ServantItemData servantItemData, OtherPlayer player)
            : base(data, servantItemData, player)
        {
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

            PlaySkill(SkillOpTypes.CLICK, currEnemy.Pos);
            return;
        }
    }
}
