using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 商城: the goods of a shelf; requestDataArray: the shelf (sbyte) and a tab, or an item's class
    /// id (int) to find on the normal shelf. Opening asks the shelves of the server
    /// (UI_OPEN_SHOP_WINDOW); the command eSOP_Commodity (their goods came) and a refresh (a
    /// purchase done) show them again. A goods' buy button opens ShopPopUpWindow.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ShopWindow")]
    public sealed class ShopWindow : UIWindow
    {
        [SerializeField]
        private UIListView goodsListView = null;

        [SerializeField]
        private UILabel moneyLabel = null;

        private sbyte shelfId = (sbyte)ShopType.ST_NORMAL;

        private List<CommodityCommonData> goods = new List<CommodityCommonData>();

        protected override bool OnInitialized()
        {
            goodsListView.dataBinder += FillGoods;
            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            shelfId = requestDataArray != null && requestDataArray.Length > 0 && requestDataArray[0] is sbyte ? (sbyte)requestDataArray[0] : (sbyte)ShopType.ST_NORMAL;
            ShowGoods();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_SHOP_WINDOW, shelfId);
            base.OnPreShow();
        }

        protected override void OnRefresh()
        {
            ShowGoods();
            base.OnRefresh();
        }

        protected override void OnCommand()
        {
            if (requestDataArray != null && requestDataArray.Length > 0 && Convert.ToInt32(requestDataArray[0]) == (int)ShopRefreshOperTypes.eSOP_Commodity)
            {
                ShowGoods();
            }
            base.OnCommand();
        }

        private void ShowGoods()
        {
            goods.Clear();
            GameObj.LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            Map<sbyte, ShopShelfData> shelves = player.GetShopComponet().GetAllCommodity();
            ShopShelfData shelf = null;
            if (shelves.TryGetValue(shelfId, out shelf))
            {
                goods.AddRange(shelf.commodity_list_);
            }
            moneyLabel.text = player.FullPlayerData.silver_money_ + " / " + player.FullPlayerData.gold_money_;
            goodsListView.Refresh(0, goods.Count);
        }

        private bool FillGoods(UIListView listView, GameObject row, int index)
        {
            CommodityCommonData data = goods[index];
            ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(data.class_id_);
            foreach (UILabel label in row.GetComponentsInChildren<UILabel>())
            {
                if (label.name == "Name")
                    label.text = cfg != null ? cfg.data.name_ : data.class_id_.ToString();
                else if (label.name == "Price")
                    label.text = ShopPopUpWindow.UnitPrice(data).ToString();
            }
            return true;
        }

        private void OnBuyClick(UIEventDispatcher sender, GameObject row)
        {
            // The list names its rows Item0, Item1 ... from its first shown goods.
            int index = goodsListView.BeginIndex + int.Parse(row.name.Substring("Item".Length));
            if (index >= 0 && index < goods.Count)
            {
                UIManager.Show<ShopPopUpWindow>(shelfId, goods[index]);
            }
        }
    }
}
