using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 签到界面: the daily sign-in panel. isWillOpen asks that the next activity panel reply
    /// (ShowActivityPanelRsp) opens it rather than the activity window.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/SignDayWindow")]
    public sealed class SignDayWindow : UIWindow
    {
        public static bool isWillOpen = false;
    }
}
