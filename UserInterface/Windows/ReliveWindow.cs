using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 复活界面: shown when every fight servant of the mission died, with the cost of a life
    /// (requestDataArray[0], the respawn items it takes) and the lives bought already
    /// (requestDataArray[1]). Buy raises BUY_LIFE with the cost, give up ABANDOM_TREATMENT; the
    /// game hides the window on the answer.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ReliveWindow")]
    public sealed class ReliveWindow : UIWindow
    {
        [SerializeField]
        private UILabel costLabel = null;

        [SerializeField]
        private UILabel timesLabel = null;

        [SerializeField]
        private UILabel priceLabel = null;

        private int m_Cost = 0;

        protected override void OnRefresh()
        {
            m_Cost = requestDataArray != null && requestDataArray.Length > 0 ? System.Convert.ToInt32(requestDataArray[0]) : 0;
            int times = requestDataArray != null && requestDataArray.Length > 1 ? System.Convert.ToInt32(requestDataArray[1]) : 0;
            if (costLabel != null)
            {
                costLabel.text = m_Cost.ToString();
            }
            if (timesLabel != null)
            {
                timesLabel.text = times.ToString();
            }
            base.OnRefresh();
        }

        /// <summary>
        /// Shows the shop price of the respawn item.
        /// </summary>
        public void FillBuyLiveData(int price)
        {
            if (priceLabel != null)
            {
                priceLabel.text = price.ToString();
            }
        }

        /// <summary>
        /// 购买复活 (BUY_LIFE with the cost).
        /// </summary>
        private void OnBuyLifeClick(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_LIFE, m_Cost);
        }

        /// <summary>
        /// 放弃 (ABANDOM_TREATMENT: the mission fails).
        /// </summary>
        private void OnGiveUpClick(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ABANDOM_TREATMENT);
        }
    }
}
