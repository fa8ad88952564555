/*
 * Shows the arena shop shelf as a paged list. OnPostShow raises UI_OPEN_SHOP_WINDOW for shelf 2
 * and starts the connecting indicator. When OnCommand receives a result whose first element is 1,
 * it stops the indicator and refreshes. OnRefresh copies the shelf's commodities from the local
 * player's shop component, pads the count to whole pages and refreshes mListView. The list view
 * then calls FillData for each row and ChangeScroll on scroll to update the page label. OnUpdate
 * also refreshes whenever the player's money or item bag data is flagged dirty.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UnityEngine;
using GameObj;
using GameObj.Configs;

namespace UserInterface.Windows
{
    /// <summary>
    /// 竞技擂台商店窗口
    /// </summary>
    [AddComponentMenu("ShadowFinger/UIWindows/PvpShopWindow")]
    public class PvpShopWindow : UIWindow
    {
        /// <summary>
        /// 竞技擂台商店的货架
        /// </summary>
        private const sbyte PvpShelfID = 2;

        /// <summary>
        /// Set to PvpShelfID on each refresh and passed to every filled item, which uses it to pick
        /// the pay currency and to tag the buy event.
        /// </summary>
        sbyte mShelfID = 0;//当前货架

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

        /// <summary>
        /// 拥有的兑换物品数目
        /// </summary>
        [SerializeField]
        UILabel mOwnGold = null;

        /// <summary>
        /// Rebuilt on every refresh; it stays empty if the player has no entry for the shelf.
        /// </summary>
        List<CommodityCommonData> itemList = new List<CommodityCommonData>();//商品数据
        int pageNum = 0;//总页数

        protected override bool OnPrepared()
        {
            InitializeListView();
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            mShelfID = PvpShelfID;
            GetShopData(mShelfID);

            //按整页补齐显示数目
            int count = 0;
            // Example with 4 rows: 10 items pad to 12 and 3 pages, 8 items stay at 8 and 2 pages,
            // and 0 items still give one empty page of 4. rows must be nonzero, or these divisions
            // throw.
            if (itemList.Count % mListView.rows != 0)
            {
                count = (itemList.Count / mListView.rows + 1) * mListView.rows;
            }
            else
            {
                count = itemList.Count;
                if (count == 0)
                {
                    count = mListView.rows;
                }
            }
            pageNum = count / mListView.rows;

            // A BeginIndex of -1 is treated as the top; otherwise the current scroll position is
            // kept across refreshes.
            if (mListView.BeginIndex == -1)
            {
                mListView.Refresh(0, count);
            }
            else
            {
                mListView.Refresh(mListView.BeginIndex, count);
            }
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
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_OPEN_SHOP_WINDOW, PvpShelfID);
            UIHelper.WaitConnecting(this);
        }

        /// <summary>
        /// 处理网络指令
        /// </summary>
        protected override void OnCommand()
        {
            base.OnCommand();
            // Convert.ToInt32 accepts any boxed numeric type here; results with any other first
            // value are ignored.
            if (requestDataArray != null && System.Convert.ToInt32(requestDataArray[0]) == 1)
            {
                UIHelper.StopConnectWatting(this);
                Refresh();
            }
        }

        /// <summary>
        /// 获取货架上的商品
        /// </summary>
        private void GetShopData(sbyte type)
        {
            itemList.Clear();
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // Shelves are keyed by shelf id. A missing key leaves itemList empty, but the
            // owned-coin label is still updated.
            Map<sbyte, ShopShelfData> shelves = player.GetShopComponet().GetAllCommodity();
            if (shelves.ContainsKey(type))
            {
                itemList.AddRange(shelves[type].commodity_list_);
            }
            RefreshMoneyData();
        }

        /// <summary>
        /// 刷新拥有的兑换物品数目
        /// </summary>
        private void RefreshMoneyData()
        {
            mOwnGold.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(PvpDataCfgHelper.Instance.reward_item_classid_).ToString();
        }

        private void InitializeListView()
        {
            if (mListView != null)
            {
                mListView.dataBinder += FillData;
                mListView.scrollEvent += ChangeScroll;
            }
        }

        /// <summary>
        /// 滚动时刷新页码
        /// </summary>
        private void ChangeScroll(float param)
        {
            // Example: with 4 rows and BeginIndex 8, the current page is 3, shown as 3/pageNum.
            int curPage = mListView.BeginIndex / mListView.rows + 1;
            if (mPageLabel != null)
            {
                mPageLabel.text = curPage.ToString() + "/" + pageNum.ToString();
            }
        }

        private bool FillData(UIListView sender, GameObject go, int index)
        {
            ShopListViewItemPvpTemplete item = go.GetComponent<ShopListViewItemPvpTemplete>();
            // Indices past the real items belong to padding rows and get the empty state; both
            // cases return true.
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

        public void OnTabChanged()
        {
            UIManager.Refresh<PvpShopWindow>();
        }

        private void OnTavernClick(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
        }

        private void OnGetGoldClick(UIEventDispatcher sender)
        {
            DebugHelper.Log("=== OnGetGoldClick ===");
        }

        private void OnRechargeClick(UIEventDispatcher sender)
        {
            DebugHelper.Log("=== OnRechargeClick ===");
        }

        private void OnVIPInfoClick(UIEventDispatcher sender)
        {
            DebugHelper.Log("=== OnVIPInfoClick ===");
            UIManager.Show<VipWindow>();
        }
    }
}
