using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 情义介绍: the introduction of a fate of a servant (requestDataArray: the fate id, the
    /// servant).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/FateIntroductionPopUpWindow")]
    public sealed class FateIntroductionPopUpWindow : UIWindow
    {
    }
}
