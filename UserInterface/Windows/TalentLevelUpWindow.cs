using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 天赋升级界面: the talent level-up panel; the talent level-up reply refreshes it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/TalentLevelUpWindow")]
    public sealed class TalentLevelUpWindow : UIWindow
    {
    }
}
