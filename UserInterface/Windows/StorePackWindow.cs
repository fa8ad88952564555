/*
 * Shows the local player's bag items by tab in a paged list view and sends clicks on them to
 * popups or to a USE_ITEM event. A tab change, or a dirty bag flag seen in OnUpdate, goes through
 * UpdateFunPart to FilterData, which rebuilds itemList and refreshes the list view; the list view
 * then calls FillData for each cell, which fills an ItemTemplate. ListViewInit subscribes
 * OpenItemPopUp to each template's icon click, and OnClickUseBtn picks the gift popup, the
 * batch-use popup or a single use. The guide system reaches an item's function button through
 * DoSearch and GetGuideObj. itemList, isResetShow and pageNum are shared by these steps.
 */
using System;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using System.Collections.Generic;
using GameObj.Assistant;
using UserInterface.Events;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using UserInterface.Data;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/StorePackWindow")]
    public class StorePackWindow : UIWindow
    {
        /// <summary>
        /// Its rows value is the padding and page unit in FilterData; its Count and dragUnit drive
        /// the page counter in ChangeScroll.
        /// </summary>
        [SerializeField]
        private UIListView itemListView = null;

        /// <summary>
        /// Holds the tab control that OnInitialized reads; its selectIndex picks the item class
        /// that is shown.
        /// </summary>
        [SerializeField]
        private GameObject funBtnRoot = null;

        /// <summary>
        /// Items of the current tab only, rebuilt by FilterData. Entry i fills list cell i, and
        /// click handlers find items here by guid.
        /// </summary>
        private List<ItemDataBase> itemList = new List<ItemDataBase>();

        private UITabControl tabControl = null;


        /// <summary>
        /// True makes the next FilterData refresh start at row 0; false keeps the current scroll
        /// position for one refresh.
        /// </summary>
        private bool isResetShow = true;

        [SerializeField]
        private UILabel page = null;

        /// <summary>
        /// Total page count shown after the slash in the page label; FilterData sets it and
        /// ChangeScroll reads it.
        /// </summary>
        private int pageNum = 0;

        #region  Guide

        // 新手引导交互第一步，寻找交互按钮。
        public Transform GetGuideObj(int classID,bool flag = false)
        {
            Transform tempBtn = null;
            // The loop does not stop at a match, so if the class appears more than once the button
            // of the last match is returned.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].class_id_ == classID)
                {
                    // Refreshing from index i makes the cell for this item exist, so GetItem can
                    // return it.
                    itemListView.Refresh(i, itemList.Count);
                    GameObject obj = itemListView.GetItem(i);
                    if (obj != null)
                    {
                        ItemTemplate item = obj.GetComponent<ItemTemplate>();
                        if (item != null)
                        {
                            tempBtn = item.GetFunBtn(flag);
                        }
                    }
                }
            }

        
            // Stays null when the current tab holds no item of this class.
            return tempBtn;
        }

        #endregion

        public void OnTabChanged()
        {

            // Rebuilds only when the current tab reports true, so the switch that turns a tab off
            // does not start a second rebuild.
            if (UITabControl.current.value)
            {

                UpdateFunPart(tabControl.selectIndex);

            }


        }

        /// <summary>
        /// Hash of the window name used as this window's id for the guide manager; it only needs to
        /// match what the guide side uses.
        /// </summary>
        int GuideWindowID = "StorePackWindow".GetHashCode();

        protected override bool OnInitialized()
        {
            if (funBtnRoot != null)
            {
                tabControl = funBtnRoot.GetComponent<UITabControl>();
            }

            // dataBinder fills each cell, scrollEvent updates the page label and initItemEvent
            // wires each new template's icon click.
            itemListView.dataBinder += FillData;
            itemListView.scrollEvent += ChangeScroll;

            itemListView.initItemEvent += ListViewInit;

            return base.OnInitialized();
        }


        protected override void OnPreShow()
        {
            // Selecting tab 0 before showing always opens the bag on the first tab.
            tabControl.selectIndex = 0;
            base.OnPreShow();
        }

        protected override void OnUpdate()
        {

            // Before the player data manager exists there is nothing to compare, so no refresh is
            // made.
            if (DataProvider.LocalPlayerDataMgr != null)
            {
                if (DataProvider.LocalPlayerDataMgr.ItemBagDataDirty)
                {
                    // A bag change refreshes the list without jumping back to the first row;
                    // FilterData restores the reset for later refreshes.
                    isResetShow = false;
                    UpdateFunPart(tabControl.selectIndex);
                }
            }
     
            base.OnUpdate();
        }
        protected override void OnPostShow()
        {
            // Reports the window by its hashed id so guide steps waiting on this window can go on.
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            // -1 means no tab is selected, so opening again with index 0 is a real change.
            tabControl.selectIndex = -1;
            base.OnPostHide();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }



        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // conditionType is ignored; the value must convert to an int class id, and
            // Convert.ToInt32 throws on a string that is not a number.
            int classID = Convert.ToInt32(conditionValue);
            return GetGuideObj(classID);
        }


        /// <summary>
        /// gameobj is the clicked item template; its guid is matched against the current tab's
        /// items to find the data and config.
        /// </summary>
        void OnClickUseBtn(UIEventDispatcher send, GameObject gameobj)
        {
            ItemTemplate temp = gameobj.GetComponent<ItemTemplate>();
            if (temp != null)
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].guid_ == temp.ItemGuid)
                    {
                        GameObj.Configs.ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(itemList[i].class_id_);
                        

                        // stuff_class 2 items always open the gift popup instead of being used
                        // straight away.
                        if (cfg.data.stuff_class == 2)
                        {
                            UIManager.Show<GiftPopUpWindow>(itemList[i], GiftPopUpWindow.BUTTON_USER);
                        }
                        else
                        {

                            //是否打开连开界面
                            if (isOpenMultipleUsePopupWindow(itemList[i]))
                            {
                                //打开连开界面
                                if (cfg.data.stuff_class != 1)
                                {

                                    // These four class ids are always used one at a time, even
                                    // when the batch-use popup would otherwise open.
                                    if (itemList[i].class_id_ != 280000 && itemList[i].class_id_ != 280001 && itemList[i].class_id_ != 281000 && itemList[i].class_id_ != 282000)
                                    {


                                        // Example: 10 in the bag, daily total 5, 1 used and no
                                        // related item gives a cap of 4 in the batch popup.
                                        int maxCount = GetOpenMultipleMaxCount(itemList[i]);
                                        CoreSystem.Assistant.DebugHelper.Log("打开连开界面" + maxCount);
                                        UIManager.Show<MultipleUsePopupWindow>(itemList[i], maxCount); 
                                    }
                                    else
                                    {
                                        // The excluded class ids are used once per click.
                                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_ITEM, temp.ItemGuid, 1);
                                    }
                                }
                                else
                                {
                                    // stuff_class 1 items are used once per click even when
                                    // several uses are possible.
                                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_ITEM, temp.ItemGuid, 1);
                                }

                            }
                            else
                            {
                                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_ITEM, temp.ItemGuid, 1);
                            }

                            

                        }
                    }
                }


            }
            
        }

        /// <summary>
        /// Returns true only when more than one use is possible: more than one in the bag, more
        /// than one daily use left when a daily limit applies, and more than one related item when
        /// the item has one.
        /// </summary>
        bool isOpenMultipleUsePopupWindow(ItemDataBase itemdata)
        {

            //播放该物品的个数
            int itemCount = itemdata.count_;

            //该物品的ClassID
            int itemClassID = itemdata.class_id_;
            //玩家等级
            GameObj.LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // The VIP level is read by casting the full player data to PlayerInfo; it sets the VIP
            // share of the daily count.
            short vipLevel = (localPlayer.FullPlayerData as PlayerInfo).vip_level_;

            #region  增加特权vip 

            //Vip每天增加的使用数量    
            int vipAssitUseCount = localPlayer.GetItemUseCount(itemClassID);
            //VIP使用产生的使用数量
            int vipResultUseCount = localPlayer.GetVipItemUseCount(itemClassID,vipLevel);
            // A total of 0 means no daily use limit applies to this class.
            int totalCount = vipAssitUseCount + vipResultUseCount;
            #endregion




            //已经使用的数量
            short userCount = 0;
           // userCount stays 0 when this class has no recorded use today.
           localPlayer.FullPlayerData.bag_data_.items_use_count_.TryGetValue(itemClassID, out userCount);

            // -1 means the class has no related item, so no related count limit applies.
            int relatedClassID = ItemRelatedCfgHelper.Instance.GetRelatedClassID(itemClassID);

            // Only the current tab's itemList is searched, so a related item that is not in this
            // tab counts as 0.
            int relatedCount = 0;
            if (relatedClassID != -1)
            {
                //关联物品的数量
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (relatedClassID == itemList[i].class_id_)
                    {
                        relatedCount = itemList[i].count_;
                        break;
                    }
                }
            }


            // A single item never opens the batch popup, whatever the limits are.
            if (itemCount<=1)
            {
                return false;
            }
            else if (totalCount != 0)
            {
                // Example: daily total 3 with 2 used leaves 1, so the batch popup is not opened.
                if (totalCount - userCount <= 1)
                {
                    return false;
                }
                else if (relatedClassID!=-1)
                {
                    // Even with daily uses left, a related count of 0 or 1 allows at most one use.
                    if (relatedCount<=1)
                    {
                        return false;
                    }
                    
                }

                // Example: count 5, total 4, used 1, related 2 gives true.
                return true;
            }
            
            else if (relatedClassID != -1)
            {
                // Here no daily limit applies, so the related count decides alone.
                if (relatedCount <= 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
               
            }

            // No daily limit and no related item: more than one in the bag is enough.
            return true;
        }

        /// <summary>
        /// Caps batch use at the smallest limit that applies. Example: 10 in the bag, daily total
        /// 5, 2 used gives 3.
        /// </summary>
        int GetOpenMultipleMaxCount(ItemDataBase itemdata)
        {
            //播放该物品的个数
            int itemCount = itemdata.count_;

            //该物品的ClassID
            int itemClassID = itemdata.class_id_;
            //玩家等级
            GameObj.LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            short vipLevel = (localPlayer.FullPlayerData as PlayerInfo).vip_level_;

            #region  增加特权vip 

            //Vip每天增加的使用数量    
            int vipAssitUseCount = localPlayer.GetItemUseCount(itemClassID);
            //VIP使用产生的使用数量
            int vipResultUseCount = localPlayer.GetVipItemUseCount(itemClassID,vipLevel);
            int totalCount = vipAssitUseCount + vipResultUseCount;
            #endregion


            //已经使用的数量
            short userCount = 0;
            localPlayer.FullPlayerData.bag_data_.items_use_count_.TryGetValue(itemClassID, out userCount);

            int relatedClassID = ItemRelatedCfgHelper.Instance.GetRelatedClassID(itemClassID);

            int relatedCount = 0;
            if (relatedClassID != -1)
            {
                //关联物品的数量
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (relatedClassID == itemList[i].class_id_)
                    {
                        relatedCount = itemList[i].count_;
                        break;
                    }
                }
            }


            if (itemCount <= 1)
            {
                // Returns the bag count itself, 0 or 1, so the cap never goes above what is held.
                return itemCount;
            }
            else if (totalCount != 0)
            {
                // When a related item exists its count caps the result, together with the daily
                // remainder.
                if (totalCount - userCount > 1 && relatedClassID != -1)
                {
                    // Example: count 10, total 5, used 1, related 3 gives min(3, 4) = 3.
                    if (relatedCount < itemCount)
                    {
                        return Math.Min(relatedCount, totalCount - userCount);
                    }

                    // The related count is not lower than the bag count here, so the bag count and
                    // the daily remainder decide. Example: count 4, remainder 6 gives 4.
                    return Math.Min(itemCount, totalCount - userCount);
                }
                else if (totalCount - userCount <= itemCount)
                {
                    // This also catches a remainder of 0 or 1 with a related item. Example: total
                    // 5 with 4 used gives 1.
                    return totalCount - userCount;
                }
                else
                {
                    return itemCount;
                }
                
            }
            else
            {
                // With no daily limit the cap is the smaller of the bag count and the related
                // count.
                if (relatedClassID != -1)
                {
                    if (relatedCount < itemCount)
                    {
                        return relatedCount;
                    }
                    else
                    {
                        return itemCount;
                    }
                    
                }

                return itemCount;
            }
            
            
        }

        #region  内部实现
        void ListViewInit(GameObject obj)
        {
            ItemTemplate temp = obj.GetComponent<ItemTemplate>();
            if (temp != null)
            {
                // Each template is subscribed once, when the list view creates it, so a reused
                // cell does not add the handler again.
                temp.ClickItemIconEvent += OpenItemPopUp;
            }
        }

        /// <summary>
        /// Opens the detail popup for the item whose guid matches the clicked icon; the loop stops
        /// at the first match.
        /// </summary>
        void OpenItemPopUp(long equipguid)
        {
            for (int i = 0; i < itemList.Count; i++)
            {


                if (itemList[i].guid_ == equipguid)
                {
                    GameObj.Configs.ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(itemList[i].class_id_);


                    // Fragments show the item they stand for: type 1 an equipment preview, type 2
                    // a talent preview, both built as a fresh item with count 1.
                    if (cfg.data.stuff_class == 2)
                    {
                        UIManager.Show<GiftPopUpWindow>(itemList[i], GiftPopUpWindow.BUTTON_USER);
                    }
                    else if (cfg.data.fragment_type == 1)
                    {
                        //碎片 装备
                        EquipCfgData equ = EquipCfgHelper.Instance.Get(cfg.data.fragment_value);
                        // When the fragment points to no equipment config, nothing opens.
                        if (equ != null)
                        {
                            // The preview item uses the equipment's default quality, not any
                            // quality of the fragment.
                            ItemDataBase item = ItemFactory.CreateItem(equ.class_id_, 1, equ.default_quality_);


                            UIManager.Show<EquipPopUpWindow>(item, 0);
                        }

                    }
                    else if (cfg.data.fragment_type == 2)
                    {
                        //碎片 天赋
                        TalentCfgData tCfg = TalentCfgHelper.Instance.Get(cfg.data.fragment_value);
                        if (tCfg != null)
                        {
                            // The preview item is built from fragment_value with quality 1 and is
                            // shown with only a close button.
                            ItemDataBase item = ItemFactory.CreateItem(cfg.data.fragment_value, 1, (sbyte)1);

                            UIManager.Show<TalentPopUpWindow>(
                                new TalentPopUpWindowData(1, item, TalentPopUpWindowData.ITEM_POS_OTHER,
                                 TalentPopUpWindowData.BUTTON_TYPE_CLOSE));
                        }
                    }
                    else
                    {
                        // Items that are neither gift nor fragment open the plain item popup with
                        // the real bag entry.
                        UIManager.Show<ItemPopUpWindow>(itemList[i], 0);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Tab 0 shows stuff_class 0 items and also stuff_class 2 items; other tabs show only their
        /// own class.
        /// </summary>
        void FilterData(int index)
        {

            // Every item the player holds is filtered again from scratch on each call; nothing is
            // cached across tabs.
            List<ItemDataBase> allItemList = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllItem();
            // The list is cleared first, so items that have left the bag do not stay in the view.
            itemList.Clear();
            for (int i = 0; i < allItemList.Count; i++)
            {
                GameObj.Configs.ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(allItemList[i].class_id_);
                // Items of any other class are left out.
                if (cfg.data.stuff_class == index)
                {
                    itemList.Add(allItemList[i]);
                }
                else if (cfg.data.stuff_class == 2 && index == 0)
                {
                    itemList.Add(allItemList[i]);
                }
            }

            int showNum = 0;

            // Pads the count up to whole rows, e.g. with 4 rows, 10 items give 12 cells and 0
            // items give 4 cells, so one empty row always shows.
            if (itemList.Count % itemListView.rows != 0)
            {
                showNum = (itemList.Count / itemListView.rows + 1) * itemListView.rows;
            }
            else
            {
                showNum = itemList.Count;

                if (showNum == 0)
                {
                    showNum = itemListView.rows;
                }
            }

            //翻页显示
            pageNum = showNum / itemListView.rows;

            if (isResetShow)
            {
                // Starts at row 0, which is what a tab change or a new open needs.
                itemListView.Refresh(0, showNum);
            }
            else
            {
                // Keeps the first visible row so a bag change does not scroll the view, then sets
                // the flag back so the next refresh starts at the top again.
                itemListView.Refresh(itemListView.BeginIndex, showNum);
                isResetShow = true;
            }
        }


        /// <summary>
        /// Called by the list view for every cell, padding cells included; it returns true for
        /// every index.
        /// </summary>
        bool FillData(UIListView listview, GameObject obj, System.Int32 index)
        {
            ItemTemplate temp = obj.GetComponent<ItemTemplate>();

            // Padding cells past the real items are shown as empty slots.
            if (index < itemList.Count)
            {
                // The index maps straight to itemList, so cell order follows the order GetAllItem
                // gives within the tab.
                temp.SetItemInfo(itemList[index]);
            }
            else
            {
                temp.SetItemInfo(null);
            }

            return true;
        }


        void UpdateFunPart(int index)
        {
            // Only forwards to FilterData, which does the whole rebuild and refresh.
            FilterData(index);

        }

        /// <summary>
        /// per is the scroll progress from the list view, 0 at the top and 1 at the bottom.
        /// </summary>
        void ChangeScroll(float per)
        {
            // Maps scroll progress 0 to 1 onto pages 1 to Count/dragUnit, e.g. 12 cells with
            // dragUnit 4 gives page 1 at 0 and page 3 at 1.
            int currentPage = Mathf.RoundToInt(per * ((float)itemListView.Count / (float)itemListView.dragUnit - 1)) + 1;

            // The label reads current page, a slash, then the total from FilterData, e.g. 2/3.
            page.text = currentPage.ToString() + "/" + pageNum.ToString();

        }
        #endregion



    }
}
