using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    /// <summary>
    /// 江湖: the window hosting the mailbox (EmailManager): its list, the selected mail's body and
    /// attachments. Showing it lists the mails again and asks the first one's body.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/JianghuWindow")]
    public sealed class JianghuWindow : UIWindow
    {
        [SerializeField]
        private EmailManager emailManager = null;

        protected override bool OnInitialized()
        {
            emailManager.InitEmail();
            return base.OnInitialized();
        }

        protected override void OnPostShow()
        {
            emailManager.RefreshData();
            base.OnPostShow();
        }

        protected override void OnShutdown()
        {
            emailManager.ShutdownEvent();
            base.OnShutdown();
        }
    }
}
