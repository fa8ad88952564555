using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 激活码输入界面: where a CD key is typed; a successful exchange (CDKeyExchangeRsp) hides it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ActivationCodeInputWindow")]
    public sealed class ActivationCodeInputWindow : UIWindow
    {
    }
}
