using GameData;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 争霸战斗奖励: the result of a hegemony attack, shown with its SceneMissionReward: won or lost,
    /// the silver and gold it brings. Its close leaves the attack's scene (LEAVE_ROOM).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyRewardWindow")]
    public class HegemonyRewardWindow : UIWindow
    {
        [SerializeField]
        private GameObject passedPanel = null;

        [SerializeField]
        private GameObject failedPanel = null;

        [SerializeField]
        private UILabel silverLabel = null;

        [SerializeField]
        private UILabel goldLabel = null;

        protected override void OnRefresh()
        {
            SceneMissionReward reward = requestData as SceneMissionReward;
            bool passed = reward != null && reward.is_passed_;
            passedPanel.SetActive(passed);
            failedPanel.SetActive(!passed);
            silverLabel.text = reward != null ? reward.rewards_.silver_.ToString() : "0";
            goldLabel.text = reward != null ? reward.rewards_.gold_.ToString() : "0";
            base.OnRefresh();
        }

        /// <summary>
        /// 返回城镇.
        /// </summary>
        private void OnCloseClick(UIEventDispatcher sender)
        {
            Hide();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
        }
    }
}
