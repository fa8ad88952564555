using System;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 购买弹窗: buys a goods of a shelf; requestDataArray: the shelf (sbyte) and the goods
    /// (CommodityCommonData). The count goes from 1 up to the goods' limit per purchase (99 at
    /// most); buying raises BUY_COMMODITY(shelf, class id, count).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ShopPopUpWindow")]
    public sealed class ShopPopUpWindow : UIWindow
    {
        private const int MAX_COUNT = 99;

        [SerializeField]
        private UILabel nameLabel = null;

        [SerializeField]
        private UILabel priceLabel = null;

        [SerializeField]
        private UILabel countLabel = null;

        [SerializeField]
        private UILabel costLabel = null;

        private sbyte shelfId = 0;

        private CommodityCommonData commodity = null;

        private int count = 1;

        /// <summary>
        /// The price of one of a goods after its discount (100 none), a half rounded up as the
        /// shelf's row (ShopListViewItemPvpTemplete) rounds it.
        /// </summary>
        public static int UnitPrice(CommodityCommonData commodity)
        {
            return commodity == null ? 0 : (int)(commodity.price_ * commodity.discount_ / 100.0 + 0.5);
        }

        protected override void OnPreShow()
        {
            shelfId = Convert.ToSByte(requestDataArray[0]);
            commodity = requestDataArray[1] as CommodityCommonData;
            count = 1;
            ItemCfgDataHelper cfg = commodity != null ? ItemCfgHelper.Instance.Get(commodity.class_id_) : null;
            nameLabel.text = cfg != null ? ColorCfgHelper.Instance.GetQualityColor(cfg.data.quality_) + cfg.data.name_ + "[-]" : string.Empty;
            priceLabel.text = UnitPrice(commodity).ToString();
            ShowCount();
            base.OnPreShow();
        }

        private void ShowCount()
        {
            countLabel.text = count.ToString();
            costLabel.text = (UnitPrice(commodity) * count).ToString();
        }

        private void OnAddClick(UIEventDispatcher sender)
        {
            if (count < MAX_COUNT)
            {
                ++count;
                ShowCount();
            }
        }

        private void OnSubClick(UIEventDispatcher sender)
        {
            if (count > 1)
            {
                --count;
                ShowCount();
            }
        }

        private void OnBuyClick(UIEventDispatcher sender)
        {
            if (commodity != null)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, shelfId, commodity.class_id_, (byte)count);
            }
            Hide();
        }

        private void OnClose(UIEventDispatcher sender)
        {
            Hide();
        }
    }
}
