using System;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 盟约英雄: the choice the server offers with a gift package (SendHandselServant, shown with
    /// the package id). A choice button's paramStr is its index; the pick is sent with
    /// HANDSEL_REQUESTSERVANT and the window closes on the server's success.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HandselWindow")]
    public sealed class HandselWindow : UIWindow
    {
        [SerializeField]
        private UILabel packageLabel = null;

        private short m_PackageID = 0;

        protected override void OnRefresh()
        {
            m_PackageID = Convert.ToInt16(requestDataArray[0]);
            packageLabel.text = m_PackageID.ToString();
            base.OnRefresh();
        }

        private void OnChoose(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HANDSEL_REQUESTSERVANT, m_PackageID, Convert.ToInt16(sender.paramStr));
        }
    }
}
