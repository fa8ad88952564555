using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 兵临城下奖励: the defend activity's reward panel. Entering the activity resets isFirstOpen
    /// and openNum so the panel behaves as freshly opened.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/DFActivityRewardWindow")]
    public sealed class DFActivityRewardWindow : UIWindow
    {
        public static bool isFirstOpen = false;
        public static int openNum = 0;
    }
}
