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
    /// its level, and the button that levels the servant's skills up (SKILL_LEVELUP).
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
            base.OnRefresh();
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
