/*
 * Shows a tabbed guide of ways to grow stronger, built from EnhanceFightingCfgDataHelper's map of
 * tab index to entry lists. Tab 0 is a first page listing the deployed companion slots through
 * FirstPartTemplate. Any other tab copies its entry list into curSelectEnhanceFighting, which the
 * item list binds by row index. Both list views call back into this window for binding and
 * selection, and selectTabIndex is the shared state that decides which tab is highlighted and
 * which page is visible. Each entry's target_type_ is tested by CheckTargetSkipOpen to enable its
 * button, and TargetSkip turns it into the window or event to open.
 */
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Basis;
using System.Collections.Generic;
using GameObj.Configs;
using CoreSystem.Basis;
using UserInterface.Data;
using GameObj;
using UserInterface.Events;
using UserInterface.Windows.Common;
using GameCommon;

namespace UserInterface.Windows
{
	/// <summary>
	/// UIWindow可由脚本创建
	/// </summary>
	[AddComponentMenu("SylaNo/UIWindows/EnhanceWindow")]
	public sealed class EnhanceWindow : UIWindow
	{
        #region 成员对象
        [SerializeField]
        private UIListView tab_UIListView = null;
        [SerializeField]
        private UIListView item_UIListView = null;
        [SerializeField]
        private GameObject firstPagePart = null;  // 首页
        [SerializeField]
        private UILabel meterName = null;   // 首页指标名称
        [SerializeField]
        private UILabel meterDes = null;   // 首页描述

        /// <summary>
        /// Folder prefix for tab and item icons; each binder appends the config's icon name and
        /// ".png", so "Abc" becomes "Textures/UI/Icon/Abc.png".
        /// </summary>
        private string iconPath = "Textures/UI/Icon/";
        /// <summary>
        /// Keyed by tab index as sbyte. The tab list gets one row per entry and each row reads its
        /// own index as a key, so keys run 0 to Count-1. Every list needs at least one entry
        /// because the tab binder reads element 0.
        /// </summary>
        private Map<sbyte, List<EnhanceFighting>> enhanceFighting = null;
        /// <summary>
        /// Working copy of the selected tab's entries, empty on the first page. Item rows index
        /// into this list, so it is rebuilt before the item Count is set.
        /// </summary>
        private List<EnhanceFighting> curSelectEnhanceFighting = new List<EnhanceFighting>();
        /// <summary>
        /// Index of the highlighted tab. The tab binder compares against it to show the mask, and
        /// the select handler uses it to ignore a repeat click.
        /// </summary>
        private int selectTabIndex = 0;
        #endregion
        #region 成员函数

        public EnhanceWindow()
        {
        }

        /// <summary>
        /// Hooks binding and selection of both list views to this window; OnShutdown removes the
        /// same four handlers.
        /// </summary>
        protected override bool OnInitialized()
        {
            tab_UIListView.dataBinder += this.TabUIDataBindHandler;
            tab_UIListView.selectItemEvent += this.TabViewListSelectItem;
            item_UIListView.dataBinder += this.ItemUIDataBindHandler;
            item_UIListView.selectItemEvent += this.ItemViewListSelectItem;
            return base.OnInitialized();
        }

        protected override void OnShutdown()
        {
            if (tab_UIListView.dataBinder != null)
            {
                tab_UIListView.dataBinder -= this.TabUIDataBindHandler;
            }
            tab_UIListView.selectItemEvent -= this.TabViewListSelectItem;
            if (tab_UIListView.dataBinder != null)
            {
                item_UIListView.dataBinder -= this.ItemUIDataBindHandler;
            }
            item_UIListView.selectItemEvent -= this.ItemViewListSelectItem;

            base.OnShutdown();
        }

        protected override void OnPreShow()
        {
            // On a rollback return the previous tab and page are kept. Otherwise the rollback
            // history is cleared and the window is rebuilt from the requested tab.
            if (!UIManager.IsRollback(this))
            {
                UIManager.ClearRollback();
                sbyte tabToInit = 0;
                if (requestDataArray != null)
                {
                    // The first request argument picks the opening tab; with no request data the
                    // window opens on tab 0, the first page.
                    tabToInit = (sbyte)(requestDataArray[0]);
                }
                Init(tabToInit);  
            }
            base.OnPreShow();
        }

        private void Init(sbyte type)
        {
            // Companion slots are refilled on every fresh show, so deployment changes made
            // elsewhere appear when the window reopens.
            FillFristPartData();
            this.enhanceFighting = EnhanceFightingCfgDataHelper.Instance.data_;
            // Rebuilds the tab list with one row per config key, then marks the requested tab as
            // selected.
            tab_UIListView.Refresh(type, enhanceFighting.Count);
            tab_UIListView.SelectIndex = type;
            // The first page heading is always the title of tab 0's first entry, whichever tab
            // opens.
            meterName.text = this.enhanceFighting[0][0].title_;
            meterDes.text = Localization.Get("EnhanceTips");
			// Stored after the list selection; the tab binder and the select handler both read it.
			this.selectTabIndex = type;
        }
        
        private void OnPressForge(UIEventDispatcher sender)
        {
            // Hides this window first, then opens the backpack with false.
            this.Hide();
            UIManager.Show<BackPackWindow>(false);
        }

        private void OnPressServant(UIEventDispatcher sender)
        {
            this.Hide();
            // Takes the guid of the first entry from GetAllServant, looks up its data and opens
            // the info window with arguments 0, 0. Nothing opens if the lookup returns null,
            // although this window is already hidden.
            List<ServantItemData> servantIds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();
            ServantItemData servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantIds[0].guid_);
			if(servantData != null)
			{
				UIManager.Show<ServantInfoWindow>(servantData, 0, 0);
			}
        }

        private void OnPressSkill(UIEventDispatcher sender)
        {
            // Same lookup as OnPressServant, but ServantInfoWindow gets 1 as its second argument.
            this.Hide();
            List<ServantItemData> servantIds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetAllServant();
            ServantItemData servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(servantIds[0].guid_);
            if (servantData != null)
            {
                UIManager.Show<ServantInfoWindow>(servantData, 1, 0);
            }
        }

        private void TabViewListSelectItem(GameObject obj, int index)
        {
			// Reselecting the current tab does nothing, so the page is not rebuilt.
			if(this.selectTabIndex == index)
			{
				return;
			}
			selectTabIndex = index;
            curSelectEnhanceFighting.Clear();
            // Tab 0 swaps the item list for the first page and leaves the entry copy empty, so the
            // item Count becomes 0.
            if (index == 0)
            {
                item_UIListView.gameObject.SetActive(false);
                firstPagePart.SetActive(true);
            }
            else
            {
                firstPagePart.SetActive(false);
                item_UIListView.gameObject.SetActive(true);
				// AddRange copies the entries into the window's own list, so the Clear above never
				// empties the config list.
				curSelectEnhanceFighting.AddRange(enhanceFighting [(sbyte)index]);
            }
            // Count must follow the rebuilt copy because the item binder and the item select
            // handler index curSelectEnhanceFighting directly.
            item_UIListView.Count = curSelectEnhanceFighting.Count;
            // Rebinding the tabs moves the mask to the newly selected row.
            tab_UIListView.Refresh();
        }

        private bool TabUIDataBindHandler(UIListView sender, GameObject go, int index)
        {
            EnhanceTabTemplate template = go.GetComponent<EnhanceTabTemplate>();
            // Tab name and icon both come from the first entry of that tab's list.
            template.enhanceName.text = enhanceFighting [(sbyte)index][0].type_name_;
            if(selectTabIndex == index)
            {
                template.maskSprite.SetActive(true);
            }
            else
            {
                template.maskSprite.SetActive(false);
            }
			string path = iconPath + enhanceFighting [(sbyte)index] [0].tab_icon_path_ + ".png";

			// Queues the icon texture and then starts the load; each row's binding calls BeginLoad
			// again.
			RequestLoad (path, template.iconTexture);
			BeginLoad ();

            return true;
        }

        private void ItemViewListSelectItem(GameObject obj, int index)
        {
            // The index is a row in the current copy; the entry's target_type_ chooses the
            // destination in TargetSkip.
            TargetSkip(curSelectEnhanceFighting[index].target_type_);
        }

        private bool ItemUIDataBindHandler(UIListView sender, GameObject go, int index)
        {
            EnhanceItemTemplate template = go.GetComponent<EnhanceItemTemplate>();
            template.titleLabel.text = curSelectEnhanceFighting[index].title_;
            template.desLabel.text = curSelectEnhanceFighting [index].describe_;

			string path = iconPath + curSelectEnhanceFighting [index].icon_path_ + ".png";

			RequestLoad (path, template.iconTexture);
			BeginLoad ();

            // Open targets get a white button with its collider on. Closed targets are grayed and
            // their collider is turned off, so the button stops receiving touches.
            if (CheckTargetSkipOpen(curSelectEnhanceFighting[index].target_type_))
            {
                template.targetSprite.color = Color.white;
                template.targetCollider.enabled = true;
            }
            else
            {
                template.targetSprite.color = Color.gray;
                template.targetCollider.enabled = false;
            }

            return true;
        }
        #endregion 

        #region 更新界面数据
        /// <summary>
        /// Fills the companion slots on the first page from the player's deployment map.
        /// </summary>
        private void FillFristPartData()
        {
            // Slots are matched to deployment positions by their order among the child templates:
            // slot i shows the companion at fight position i.
            // The view is still off while the window prepares to show, so its inactive parts count.
            FirstPartTemplate[] servantPartData = firstPagePart.GetComponentsInChildren<FirstPartTemplate>(true);
            FullPlayerInfo realLocalPlayer = DataProvider.LocalFullPlayerData;
            // The number of open slots comes from the rune limit row for the player's level.
            ServantRuneCfgData servantLimit = ServantCfgHelper.Instance.GetServantRuneLimit(realLocalPlayer.level_);
            sbyte count = servantLimit.fight_out_count_;
            for (int i = 0; i < servantPartData.Length; i++)
            {
                // The slot index is also the key into fight_servant_guid_.
                sbyte servantIndex = (sbyte)i;
                FirstPartTemplate part = servantPartData [i];
				if(i < count)
				{
	                if (realLocalPlayer.servant_bag_data_.fight_servant_guid_.ContainsKey (servantIndex)) {
	                    long servantGuid = realLocalPlayer.servant_bag_data_.fight_servant_guid_ [servantIndex].guid_;
	                    ServantItemData servantData = DataProvider.SceneObjProvider.GetRealLocalPlayer ().GetServantData (servantGuid);
						// When the guid has no companion data, the slot keeps whatever it showed
						// before.
						if(servantData != null)
						{
	                    	part.FillData (servantData);
						}
	                } 
					else
					{
	                    // An open slot with nothing deployed shows the empty-slot state.
	                    part.FillData (null);
	                }
				}
				else
				{
					// Slots at or beyond the open count are locked. With count 2 and four
					// templates, slots 2 and 3 get SetMask(2) and SetMask(3).
					part.SetMask(i);
				}
            } 
        }

        /// <summary>
        /// Decides whether an entry's jump button is enabled. Types 0–6, 8, 9 and 19–21 are always
        /// open, and 7 depends on the activity level range. Types 10 and 12–15 need HEGEMONY, 11
        /// needs GOBLIN_BATTLE, 16 and 17 need SECRET_COMMODITY, and 18 needs RECRUIT. Any other
        /// value falls to default and stays false; the case list matches TargetSkip's.
        /// </summary>
        private bool CheckTargetSkipOpen(sbyte type)
        {
            LocalPlayer player =  DataProvider.SceneObjProvider.GetRealLocalPlayer();
            bool isValid = false;
            switch (type) 
            { 
                case 0: 
                    {
						isValid = true;
                        break; 
                    } 
                case 1: 
                    {
						isValid = true;
                        break; 
                    }
                case 2:
                    {
						isValid = true;
                        break;
                    }
                case 3:
                    {
						isValid = true;
                        break;
                    }
                case 4:
                    {
						isValid = true;
                        break;
                    }
                case 5:
                    {
						isValid = true;
                        break;
                    }
                case 6:
                    {
						isValid = true;
                        break;
                    }
				case 7:
					{
						// Open only while the player's level lies inside the ServantAdvance
						// activity's inclusive range: min 20 and max 40 accept levels 20 through
						// 40 and reject 41.
						ActivityCfgData activityAdvancedData = ActivityCfgHelper.Instance.Get((short)ActivityType.ServantAdvance).data;
						int level = DataProvider.LocalFullPlayerData.level_;
						if(level >= activityAdvancedData.min_level_ && level <= activityAdvancedData.max_level_)
						{
							isValid = true;
						}
						else{
							isValid = false;
						}
						break;
					}
				case 8:
					{
						isValid = true;
						break;
					}
				case 9:
					{
						isValid = true;
						break;
					}
                case 10:
                    {
                        // Types 10, 12, 13, 14 and 15 all share the HEGEMONY check, and TargetSkip
                        // sends each of them to HegemonyWindow.
                        isValid = player.IsGameFunctionEnable(GameFunctionTypes.HEGEMONY);
                        break;
                    }
                case 11:
                    {
                        isValid = player.IsGameFunctionEnable(GameFunctionTypes.GOBLIN_BATTLE);
                        break;
                    }

				case 12:
					{
						isValid = player.IsGameFunctionEnable(GameFunctionTypes.HEGEMONY);
						break;
					}
				case 14:
					{
						isValid = player.IsGameFunctionEnable(GameFunctionTypes.HEGEMONY);
						break;
					}
				case 15:
					{
						isValid = player.IsGameFunctionEnable(GameFunctionTypes.HEGEMONY);
						break;
					}
                case 13:
                    {
                        isValid = player.IsGameFunctionEnable(GameFunctionTypes.HEGEMONY);
                        break;
                    }
                case 16:
                    {
                        isValid = player.IsGameFunctionEnable(GameFunctionTypes.SECRET_COMMODITY);
                        break;
                    }
                case 17:
                    {
                        isValid = player.IsGameFunctionEnable(GameFunctionTypes.SECRET_COMMODITY);
                        break;
                    }
                case 18:
                    {
                        isValid = player.IsGameFunctionEnable(GameFunctionTypes.RECRUIT);
                        break;
                    }
                case 19:
                    {
                        isValid = true;
                        break;
                    }
                case 20:
                    {
                        isValid = true;
                        break;
                    }
				case 21:
					{
						isValid = true;
						break;
					}
                default:
                    { 
                        break; 
                    } 
            }
            return isValid;
        }

        /// <summary>
        /// Opens the destination for a target type. Unlike the OnPress handlers, it does not hide
        /// this window, and unknown types do nothing.
        /// </summary>
        private void TargetSkip(sbyte type)
        {
            switch (type)
            {
                case 0:
                    {
                        UIManager.Show<ServantPackWindow>(MESSAGE_TYPE.NONE, -1, -1, EXE_TYPE.NORMAL);
                        break;
                    }
                case 1:
                    {
                        UIManager.Show<TalentWindow>(new TalentWindowLevelUpData(1));
                        break;
                    }
                case 2:
                    {
                        UIManager.Show<BackPackWindow>(false);
                        break;
                    }
                case 3:
                    {
                        UIManager.Show<AtlasHandBookWindow>(0);
                        break;
                    }
                case 4:
                    {
                        UIManager.Show<AtlasHandBookWindow>(2);
                        break;
                    }
                case 5:
                    {
                        UIManager.Show<AtlasHandBookWindow>(1);
                        break;
                    }
                case 6:
                    {
                        // Type 6 opens nothing and only shows a tip.
                        FlyTipsWindow.PushFlyTips("敬请期待……");
                        break;
                    }
				case 7:
					{
						UIManager.Show<ActivityWindow>((short)ActivityType.ServantAdvance);
						break;
					}
				case 8:
					{
						UIManager.Show<TaskWindow>(0);
						break;
					}
				case 9:
					{
						UIManager.Show<TaskWindow>(1);
						break;
					}
                case 10:
                    {
                        UIManager.Show<HegemonyWindow>();
                        break;
                    }
                case 11:
                    {
                        UIManager.Show<ActivityWindow>((short)ActivityType.GoblinMine);
                        break;
                    }
                case 12:
                    {
                        UIManager.Show<HegemonyWindow>();
                        break;
                    }
                case 14:
                    {
                        UIManager.Show<HegemonyWindow>();
                        break;
                    }
                case 15:
                    {
                        UIManager.Show<HegemonyWindow>();
                        break;
                    }
                case 13:
                    {
                        UIManager.Show<HegemonyWindow>();
                        break;
                    }
                case 16:
                    {
                        // The mystery shop's static page index is set before the enter event is
                        // raised: 16 opens it on index 0 and 17 on index 2. The event carries
                        // commodity_update_time_.
                        MysteryShopWindow._index = 0;
                        long updateTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, updateTime);
                        break;
                    }
                case 17:
                    {
                        MysteryShopWindow._index = 2;
                        long updateTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, updateTime);
                        break;
                    }
                case 18:
                    {
						// Recruiting is reached by raising an event rather than by showing a
						// window directly.
						UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
                        break;
                    }
                case 19:
                    {
                        UIManager.Show<HeroMissionSelectWindow>();
                        break;
                    }
                case 20:
                    {
                        UIManager.Show<HeroShopWindow>();
                        break;
                    }
                case 21:
                    {
                        UIManager.Show<BattleSelectWindow>();
                        break;
                    }
                default:
                    { 
                        break;
                    } 
            }
        }
        #endregion
    }
}
