using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 活动界面: the activity panel, shown with the activity type to open on.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ActivityWindow")]
    public sealed class ActivityWindow : UIWindow
    {
    }
}
