using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 技能弹窗: a skill of a servant (requestDataArray: the servant's guid, the skill id) with
    /// its level, and the button that levels the servant's skills up (SKILL_LEVELUP) with what
    /// that costs; the level-up the server made shows at once.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/SkillPopUpWindow")]
    public class SkillPopUpWindow : UIWindow
    {
        [SerializeField]
        [HideInInspector]
        protected string skillName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string skillLevel = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string skillCost = string.Empty;

        private long m_ServantGuid = 0;

        private int m_SkillID = 0;

        protected override void OnRefresh()
        {
            if (requestDataArray != null && requestDataArray.Length > 1)
            {
                m_ServantGuid = (long)requestDataArray[0];
                m_SkillID = (int)requestDataArray[1];
            }
            SkillLearnCfgData cfg = SkillLearnCfgHelper.Instance.Get(m_SkillID);
            skillName = cfg != null && cfg.name_ != string.Empty ? cfg.name_ : m_SkillID.ToString();
            skillLevel = "Lv." + GetSkillLevel();
            ShowCost();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            if (DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTSKILLUP])
            {
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTSKILLUP] = false;
                Refresh();
            }
            base.OnUpdate();
        }

        /// <summary>
        /// What the level-up costs in the train item (训练符) against what the bag holds: each skill
        /// of the servant with a learn config takes its level times its need_item_count_, as the
        /// energy transfer counts what its levels were paid.
        /// </summary>
        private void ShowCost()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            ServantItemData servant = player.GetServantData(m_ServantGuid);
            int need = 0;
            if (servant != null)
            {
                foreach (LearnedSkill learned in servant.learned_skills_.Values)
                {
                    SkillLearnCfgData cfg = SkillLearnCfgHelper.Instance.Get(learned.skill_id_);
                    if (cfg != null)
                        need += learned.skill_level_ * cfg.need_item_count_;
                }
            }
            int itemID = ServantCfgHelper.Instance.servant_misc_cfg_.train_item_classid_;
            int held = player.GetItemCount(itemID);
            skillCost = ItemCfgHelper.Instance.Get(itemID).data.name_ + " " + (need > held ? ColorCfgHelper.Instance.Get("条件不足") : string.Empty) + need + "/" + held;
        }

        /// <summary>
        /// The skill's level as the servant learned it; 0 when it hasn't.
        /// </summary>
        private int GetSkillLevel()
        {
            ServantItemData servant = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(m_ServantGuid);
            if (servant == null)
                return 0;
            foreach (System.Collections.Generic.KeyValuePair<int, LearnedSkill> learned in servant.learned_skills_)
            {
                if (learned.Value.skill_id_ == m_SkillID)
                    return learned.Value.skill_level_;
            }
            return 0;
        }

        /// <summary>
        /// 升级: asks the server to level the servant's skills up, paying with silver (no coin).
        /// </summary>
        private void OnLevelUp(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SKILL_LEVELUP, false, 0, m_ServantGuid);
        }
    }
}
