using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj;
using UnityEngine;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 英雄商店: the hero shelves' shop (3 and 4, its two tabs, 3 first); GetShopInfoRsp commands
    /// it when their goods came. Each goods is shown and bought as in PvpShopWindow.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HeroShopWindow")]
    public sealed class HeroShopWindow : UIWindow
    {
        /// <summary>
        /// 英雄商店的第一个货架
        /// </summary>
        private const sbyte HeroShelfID = 3;

        /// <summary>
        /// 英雄魂石: the item the hero shelves are paid in (ItemCfg's 6003); no table names it.
        /// </summary>
        public const int HeroStoneClassID = 6003;

        /// <summary>
        /// Reset to HeroShelfID on every show, so the window always opens on shelf 3.
        /// </summary>
        sbyte mShelfID = HeroShelfID;//当前货架

        /// <summary>
        /// 商品列表
        /// </summary>
        [SerializeField]
        UIListView mListView = null;

        /// <summary>
        /// 页码
        /// </summary>
        [SerializeField]
        UILabel mPageLabel = null;

        List<CommodityCommonData> itemList = new List<CommodityCommonData>();//商品数据
        int pageNum = 0;//总页数

        protected override bool OnInitialized()
        {
            mListView.dataBinder += FillData;
            mListView.scrollEvent += ChangeScroll;
            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            mShelfID = HeroShelfID;
            base.OnPreShow();
        }

        protected override void OnRefresh()
        {
            GetShopData(mShelfID);

            //按整页补齐显示数目
            int count = itemList.Count;
            // Pads the count to whole pages: 7 goods with 4 rows gives 8 slots and 2 pages; an
            // empty shelf still shows one blank page of 4.
            if (count % mListView.rows != 0 || count == 0)
            {
                count = (count / mListView.rows + 1) * mListView.rows;
            }
            pageNum = count / mListView.rows;
            // A BeginIndex of -1 is treated as the top; any other value keeps the current scroll
            // position.
            mListView.Refresh(mListView.BeginIndex == -1 ? 0 : mListView.BeginIndex, count);
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr.MoneyDataDirty || DataProvider.LocalPlayerDataMgr.ItemBagDataDirty)
            {
                Refresh();
            }
            base.OnUpdate();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
            // The shelf is requested after the window is shown; the reply arrives through
            // OnCommand, which ends the wait.
            OpenShelf();
        }

        /// <summary>
        /// 处理网络指令
        /// </summary>
        protected override void OnCommand()
        {
            base.OnCommand();
            // requestDataArray needs at least one entry here; only the commodity refresh ends the
            // wait and redraws, other commands are ignored.
            if (requestDataArray != null && Convert.ToInt32(requestDataArray[0]) == (int)ShopRefreshOperTypes.eSOP_Commodity)
            {
                UIHelper.StopConnectWatting(this);
                Refresh();
            }
        }

        /// <summary>
        /// 向服务器请求当前货架
        /// </summary>
        private void OpenShelf()
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_SHOP_WINDOW, mShelfID);
            UIHelper.WaitConnecting(this);
        }

        /// <summary>
        /// 获取货架上的商品
        /// </summary>
        private void GetShopData(sbyte type)
        {
            itemList.Clear();
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            Map<sbyte, ShopShelfData> shelves = player.GetShopComponet().GetAllCommodity();
            // A shelf the server has not sent leaves the list empty, which shows one blank page.
            if (shelves.ContainsKey(type))
            {
                itemList.AddRange(shelves[type].commodity_list_);
            }
        }

        /// <summary>
        /// 滚动时刷新页码
        /// </summary>
        private void ChangeScroll(float param)
        {
            // Pages count from 1: BeginIndex 8 with 4 rows shows page 3.
            int curPage = mListView.BeginIndex / mListView.rows + 1;
            mPageLabel.text = curPage.ToString() + "/" + pageNum.ToString();
        }

        private bool FillData(UIListView sender, GameObject go, int index)
        {
            ShopListViewItemPvpTemplete item = go.GetComponent<ShopListViewItemPvpTemplete>();
            // Indexes past the real goods are the padding slots and are drawn empty.
            if (index < itemList.Count)
            {
                item.SetItemData(this, mShelfID, itemList[index]);
            }
            else
            {
                item.SetItemData();
            }
            return true;
        }

        /// <summary>
        /// 切换货架: the tab's shelf (its paramStr) is asked for and shown from its first page.
        /// </summary>
        private void OnTabClick(UIEventDispatcher sender, string shelf)
        {
            // The tab's paramStr must parse as an sbyte shelf id, or Convert.ToSByte throws.
            mShelfID = Convert.ToSByte(shelf);
            // Moves the list back to its first page before the new shelf's goods are loaded.
            mListView.Refresh(0, mListView.rows);
            Refresh();
            OpenShelf();
        }
    }
}
