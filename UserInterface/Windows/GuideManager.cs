using System.Collections.Generic;

namespace UserInterface.Windows
{
    /// <summary>
    /// 新手引导管理: the bookkeeping of the newcomer guide. It keeps the guides that are on (by the
    /// view id they wait for), the guide windows shown, and the monitor events and conditions the
    /// game reports until the guide list is cleared.
    /// </summary>
    public sealed class GuideManager
    {
        private static GuideManager ms_Instance = null;

        /// <summary>
        /// The view ids whose guide is on and waits to run.
        /// </summary>
        private List<sbyte> m_GuideList = new List<sbyte>();

        /// <summary>
        /// The guide ids of the windows shown, in the order shown.
        /// </summary>
        private List<int> m_ShowWindows = new List<int>();

        /// <summary>
        /// The monitor events reported since the last clear, in order.
        /// </summary>
        private List<GuideMonitorType> m_Monitors = new List<GuideMonitorType>();

        /// <summary>
        /// The conditions raised since the last clear, in order.
        /// </summary>
        private List<GuideConditionTypes> m_Conditions = new List<GuideConditionTypes>();

        public static GuideManager Instance
        {
            get
            {
                if (ms_Instance == null)
                {
                    ms_Instance = new GuideManager();
                }
                return ms_Instance;
            }
        }

        /// <summary>
        /// Whether a guide of the view is on and waits to run.
        /// </summary>
        public bool HasNeedExcuteGuide(sbyte viewId)
        {
            return m_GuideList.Contains(viewId);
        }

        /// <summary>
        /// Turns every guide off and forgets the reported events (the mission scene calls it as it
        /// leaves).
        /// </summary>
        public void ClearGuideList()
        {
            m_GuideList.Clear();
            m_Monitors.Clear();
            m_Conditions.Clear();
        }

        /// <summary>
        /// Raises a guide condition.
        /// </summary>
        public void RaiseGuide(GuideConditionTypes condition)
        {
            m_Conditions.Add(condition);
        }

        /// <summary>
        /// A window of the guide was shown; id is its guide window id.
        /// </summary>
        public void OnWindowShow(int id)
        {
            if (!m_ShowWindows.Contains(id))
            {
                m_ShowWindows.Add(id);
            }
            Monitor(GuideMonitorType.MT_WINDOW_SHOW);
        }

        /// <summary>
        /// A window of the guide was hidden.
        /// </summary>
        public void OnWindowHide(int id)
        {
            m_ShowWindows.Remove(id);
            Monitor(GuideMonitorType.MT_WINDOW_HIDE);
        }

        public void OnTaskStateChange()
        {
            Monitor(GuideMonitorType.MT_TASKSTATE_CHANGE);
        }

        public void OnLevelUpEquipment()
        {
            Monitor(GuideMonitorType.MT_LEVLEUP_EQUIPMENT);
        }

        public void OnEquipFightServantComplete()
        {
            Monitor(GuideMonitorType.MT_EQUIP_FIGHT_SERVANT);
        }

        public void OnEquipAssistServantComplete()
        {
            Monitor(GuideMonitorType.MT_EQUIP_ASSIST_SERVANT);
        }

        public void OnServantBreachComplete()
        {
            Monitor(GuideMonitorType.MT_SERVANT_BREACH_COMPLETE);
        }

        public void OnEquipBreachComplete()
        {
            Monitor(GuideMonitorType.MT_EQUIP_BREACH_COMPLETE);
        }

        public void OnServantSkillLevelUpComplete()
        {
            Monitor(GuideMonitorType.MT_SERVANT_SKILL_LEVEL_UP_COMPLETE);
        }

        public void OnHegemonyBuildingLevelUpComplete()
        {
            Monitor(GuideMonitorType.MT_HEGEMONY_BUILDING_LEVEL_UP_COMPLETE);
        }

        public void OnBuySecretCommodityComplete()
        {
            Monitor(GuideMonitorType.MT_BUY_SECRET_COMMODITY_COMPLETE);
        }

        public void OnServantInfernalSoulComplete()
        {
            Monitor(GuideMonitorType.MT_SERVANT_INFERNAL_SOUL_COMPLETE);
        }

        public void OnEquipSplitComplete()
        {
            Monitor(GuideMonitorType.MT_EQUIP_SPLIT_COMPLETE);
        }

        public void OnOffLinepvpDataCompltet()
        {
            Monitor(GuideMonitorType.MT_ON_OFFLINEPVP_DATA_COMPLTET);
        }

        private void Monitor(GuideMonitorType type)
        {
            m_Monitors.Add(type);
        }
    }
}
