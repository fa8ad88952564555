/*
 * Popup for buying the offline PvP recovery item. On show it hides the subtitle and price, asks
 * for the item's shop price and waits on the connection. OnCommand then receives the price, fills
 * the subtitle and price, and stops the wait. OnRefreshData shows how often the item was used
 * against its limit, plus the remaining fight count. It runs on refresh and whenever the
 * enter-count or bag data is flagged dirty.
 */
using UnityEngine;
using System;
using UserInterface;
using UserInterface.Controls;
using CoreSystem;
using GameData;
using UserInterface.Basis;
using UserInterface.Assistant;
using GameObj;
using GameObj.Configs;
using UserInterface.Events;
using UserInterface.Data;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/OfflinePvpBuyCountPopUpWindow")]
    public class OfflinePvpBuyCountPopUpWindow:UIWindow
    {
        [SerializeField]
        private UILabel mSubTitle = null;//购买子标题


        [SerializeField]
        private UILabel mUseCount = null;


        [SerializeField]
        private UILabel mFightCount = null;//剩余次数

        [SerializeField]
        private UILabel mPrice = null;//价格

        [SerializeField]
        private UIButtonControl mBuyBtn = null;//购买按钮

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            OnRefreshData();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            // Refreshes every frame while either dirty flag is set; the flags are not cleared
            // here.
            if (DataProvider.LocalPlayerDataMgr.OfflinePvpEenterCountDirty || DataProvider.LocalPlayerDataMgr.ItemBagDataDirty)
            {
                //刷新界面
                OnRefreshData();
               
            }
            base.OnUpdate();
        }

        protected override void OnCommand()
        {
            // Only a command whose first value is 1 carries the price, which is read as an int
            // from the second value; other commands go straight to the base.
            if ((requestDataArray != null) && (Convert.ToInt32(requestDataArray[0]) == 1))
            {
                int price = Convert.ToInt32(requestDataArray[1]); //单价
                SetPrice(price); //设置价格
                UIHelper.StopConnectWatting(this);
            }
            base.OnCommand();
        }

        protected override void OnPreShow()
        {
            mSubTitle.gameObject.SetActive(false);
            mPrice.gameObject.SetActive(false);
            // Queries with shop id 5 and the recovery item id, the same pair the buy button sends.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE, (sbyte)5, OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_);
            // The wait started here ends in OnCommand once the price arrives.
            UIHelper.WaitConnecting(this);
            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        protected override void OnPostHide()
        {
            base.OnPostHide();
        }

        /// <summary>
        /// Fills {0} with the price and {1} with the quality-colored item name by plain text
        /// replacement. With no item config, the subtitle is still shown with its previous text.
        /// </summary>
        private void SetPrice(int price)
        {
            ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_); //购买道具的道具信息


            string itemName = " ";
            if (cfg != null)
            {
                itemName = ColorCfgHelper.Instance.GetQualityColor((short)cfg.data.quality_) + cfg.data.name_ + "[-]";
                string title = Localization.Get("Pvp_Count_Item_Quick_Buy_SubTitle_Text");
                title = title.Replace("{0}", price.ToString());
                mSubTitle.text= title.Replace("{1}", itemName);
            }
            mSubTitle.gameObject.SetActive(true);
            mPrice.gameObject.SetActive(true);
            mPrice.text = price.ToString();
        }

        
        private void OnRefreshData()
        {
            LocalPlayer local = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo playerdata = local.FullPlayerData;
            int useItemClassID = OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_;
            Int16 useCount = 0;
            // An item that was never used has no entry, so useCount stays 0.
            playerdata.bag_data_.items_use_count_.TryGetValue(useItemClassID, out useCount);
            int upperLimit = local.GetItemUseCount(useItemClassID);
            // Once uses reach the limit, the count turns red and buying is disabled; for example,
            // 3 of 3 disables buying and 2 of 3 enables it.
            if (useCount < upperLimit)
            {
                mUseCount.text = Localization.Get("Pvp_Item_UserCount_Text")+"：[ffffff]" + useCount + "[-] / " + upperLimit;
                mBuyBtn.Disabled = false;
            }
            else
            {
                mUseCount.text = Localization.Get("Pvp_Item_UserCount_Text")+"：[ff0000]" + useCount + "[-] / " + upperLimit;
                mBuyBtn.Disabled = true;
            }
            int fightLimit = OfflinePvPCfgDataHelper.Instance.misc_data_.daily_enter_count_;
            // Zero fights left shows in red, any other count in white.
            if (playerdata.offline_pvp_.enter_count_ == 0)
            {
                mFightCount.text = Localization.Get("Pvp_Fight_Count_Text")+"：[ff0000]" + playerdata.offline_pvp_.enter_count_ + "[-] / " + fightLimit;
            }
            else
            {
                mFightCount.text = Localization.Get("Pvp_Fight_Count_Text")+"：[ffffff]" + playerdata.offline_pvp_.enter_count_ + "[-] / " + fightLimit;
            }
        }

        private void OnBuyButtonClicked(UIEventDispatcher sender)
        {
            // Sends the same shop id 5 and recovery item id that OnPreShow used for the price
            // query.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, (sbyte)5, OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_, (byte)1);
        }

    }
}
