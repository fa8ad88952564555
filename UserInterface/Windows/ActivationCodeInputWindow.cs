using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 激活码输入界面: where a CD key is typed; OK asks the server to exchange it
    /// (SEND_CDKEY_EXCHANGE), and a successful exchange (CDKeyExchangeRsp) hides it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ActivationCodeInputWindow")]
    public sealed class ActivationCodeInputWindow : UIWindow
    {
        [SerializeField]
        private UIInput codeInput = null;

        /// <summary>
        /// 确定: the code typed goes to the server.
        /// </summary>
        private void OnOk(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SEND_CDKEY_EXCHANGE, codeInput.value);
        }
    }
}
