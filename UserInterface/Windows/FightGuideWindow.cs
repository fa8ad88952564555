using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 战斗引导界面: the fight's guide panel; the mission scene hides it at the mission's end.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/FightGuideWindow")]
    public sealed class FightGuideWindow : UIWindow
    {
    }
}
