using GameData;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 副本结算界面: the end of a mission (requestData, a SceneMissionReward). A passed mission
    /// offers the silver and the gold reward: the choice raises SELECT_MISSION_REWARD or
    /// SELECT_MISSION_REWARD_GOLD, then LEAVE_ROOM returns to town. A failed one offers only the
    /// return (LEAVE_ROOM).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MissionRewardWindow")]
    public sealed class MissionRewardWindow : UIWindow
    {
        [SerializeField]
        private GameObject passedPanel = null;

        [SerializeField]
        private GameObject failedPanel = null;

        private bool m_Selected = false;

        protected override void OnRefresh()
        {
            SceneMissionReward reward = requestData as SceneMissionReward;
            bool passed = reward != null && reward.is_passed_;
            m_Selected = false;
            if (passedPanel != null)
            {
                passedPanel.SetActive(passed);
            }
            if (failedPanel != null)
            {
                failedPanel.SetActive(!passed);
            }
            base.OnRefresh();
        }

        /// <summary>
        /// 银币奖励.
        /// </summary>
        private void OnSelectRewardClick(UIEventDispatcher sender)
        {
            Select(UiEventTypes.SELECT_MISSION_REWARD);
        }

        /// <summary>
        /// 金币奖励.
        /// </summary>
        private void OnSelectRewardGoldClick(UIEventDispatcher sender)
        {
            Select(UiEventTypes.SELECT_MISSION_REWARD_GOLD);
        }

        /// <summary>
        /// 返回城镇.
        /// </summary>
        private void OnReturnClick(UIEventDispatcher sender)
        {
            Hide();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
        }

        /// <summary>
        /// One reward a mission: the first choice is sent, then the window returns to town.
        /// </summary>
        private void Select(UiEventTypes type)
        {
            if (m_Selected)
            {
                return;
            }
            m_Selected = true;
            UiEventsDispatcher.Instance.RaiseEvent(type);
            OnReturnClick(null);
        }
    }
}
