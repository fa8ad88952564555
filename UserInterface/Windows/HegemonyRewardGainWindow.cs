using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 收获资源: shown with a building's type and the three amounts its warehouse holds; the gain
    /// button asks the server to collect them (HEGEMONY_GAIN_RES), the data push that follows hides it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyRewardGainWindow")]
    public sealed class HegemonyRewardGainWindow : UIWindow
    {
        public UILabel silverNum = null;
        public UILabel woodNum = null;
        public UILabel itemNum = null;

        private sbyte buildType = 0;

        protected override void OnRefresh()
        {
            buildType = (sbyte)requestDataArray[0];
            silverNum.text = requestDataArray[1].ToString();
            woodNum.text = requestDataArray[2].ToString();
            itemNum.text = requestDataArray[3].ToString();
            base.OnRefresh();
        }

        private void OnGain(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_GAIN_RES, buildType);
        }
    }
}
