using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    /// <summary>
    /// 江湖: the window hosting the mailbox (EmailManager): its list, the selected mail's body and
    /// attachments. Showing it, or the server sending the mails again, lists the mails again and
    /// asks the first one's body.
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
            DataProvider.LocalPlayerDataMgr.EmailDirty = false;
            emailManager.RefreshData();
            base.OnPostShow();
        }

        protected override void OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr.EmailDirty)
            {
                DataProvider.LocalPlayerDataMgr.EmailDirty = false;
                emailManager.RefreshData();
            }
            base.OnUpdate();
        }

        protected override void OnShutdown()
        {
            emailManager.ShutdownEvent();
            base.OnShutdown();
        }
    }
}
