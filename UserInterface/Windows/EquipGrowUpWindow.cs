/*
 * Shows one piece of equipment with three tabs handled by separate templates: 0 strengthen, 1
 * fusion and 2 star-up. The item guid arrives through the request data on refresh, and
 * lastItemData then holds the current item. Whenever a result or bag change arrives, that item is
 * re-read from the player by guid. OnSwitchGuard can veto a tab switch with a tip, and
 * UpdateFunPart toggles the panels for the chosen tab. RefreshData passes the item to the info
 * panel and to the first active template, while OnUpdate polls shared update flags each frame to
 * play the matching effect and redraw.
 */
using UnityEngine;
using System;
using UserInterface.Controls;
using GameObj;
using UserInterface.Basis;
using UserInterface.Data;
using CoreSystem.Basis;
using GameCommon;
using GameObj.Assistant;
using GameObj.Configs;

namespace UserInterface.Windows
{
    /// <summary>
    /// UIWindow可由脚本创建
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/EquipGrowUpWindow")]
    public class EquipGrowUpWindow : UIWindow
    {
		/// <summary>
		/// Hash of the window name; it identifies this window to GuideManager on show and hide.
		/// </summary>
		public int GuideWindowID= "EquipGrowUpWindow".GetHashCode();

		#region 窗口事件函数
		public EquipGrowUpWindow()
		{

        }
        #endregion

        #region 成员对象
        [SerializeField]
        private GameObject funBtnRoot = null;
        [SerializeField]
        private UILabel moneyText = null;
        [SerializeField]
        private EquipFusionTemplate equipFusion = null;  // 升阶
        [SerializeField]
        private EquipStrengthenTemplate equipStrengthen = null;   // 强化
        [SerializeField]
        private EquipStarUpTemplate equipStarUp = null; // 升星
        [SerializeField]
        private EquipShowInfoTemplate equipInfo = null;  
        [SerializeField]
        private GameObject listView = null;       
        /// <summary>
        /// Assigned only in LimitWarningInit; OnSwitchGuard and UpdateFunPart hide it before each
        /// switch.
        /// </summary>
        private LimitWarning limitWarningPart = null;
        private UITabControl tabControl = null;

        //内部数据
        private ItemDataBase			lastItemData = null;
        #endregion

        #region 初始化与反初始化
        protected override bool OnInitialized()
        {
            // Each part is set up only if its serialized reference is assigned.
            if (funBtnRoot != null)
            {
                tabControl = funBtnRoot.GetComponent<UITabControl>();
                tabControl.onSwitchGuard += this.OnSwitchGuard;
            }
            if (equipStrengthen != null)
            {
                equipStrengthen.Init();
            }
            if (equipStarUp != null)
            {
                equipStarUp.Init();
            }
            if (equipFusion != null)
            {
                equipFusion.Init();
            }
            return base.OnInitialized();
        }
#endregion
        protected override void OnRefresh()
        {
            // Only a refresh with request data loads an item; the first element is the equipment
            // guid, cast to long.
            if (requestDataArray != null && requestDataArray.Length > 0)
            {
                long itemGuid = (long)requestDataArray[0];
                ItemDataBase itemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetEquip(itemGuid);
                lastItemData = itemData;
                // Draws the tab control's default tab for the new item.
                this.UpdateFunPart(tabControl.defaultSelect);
                // base.OnRefresh runs only inside this branch.
                base.OnRefresh();
            }
        }
        protected override void OnPreShow()
        {
			//点击装备菜单打开界面
			tabControl.selectIndex = 0;
            base.OnPreShow();
        }
		protected override void OnPostShow ()
		{
			GuideManager.Instance.OnWindowShow(GuideWindowID);
			base.OnPostShow();
		}

        protected override void OnUpdate()
        {
            //如果数据发生更改
            if (DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPSTRENGTHEN]) 
			{
				// Only one result flag is handled per frame, in the order strengthen, star-up,
				// fusion; any other set flag stays set and is handled on a later frame. Each flag
				// is cleared before UpdatePanel so the same result is not replayed.
				equipStrengthen.PlayEffect();
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPSTRENGTHEN] = false;
				this.UpdatePanel();
            }
			else if (DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPUPSTAR]) 
			{
				equipStarUp.PlayEffect();
				// Star-up and fusion clear their selected inputs after a result; strengthen does
				// not.
				equipStarUp.ClearData();
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPUPSTAR] = false;
				this.UpdatePanel();
            }
			else if (DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPMIX]) 
			{
				equipFusion.PlayEffect();
				equipFusion.ClearData();
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPMIX] = false;
				this.UpdatePanel();
            }
            // A bag change also redraws, even when a flag branch already called UpdatePanel this
            // frame.
            if (DataProvider.LocalPlayerDataMgr.ItemBagDataDirty)
            {
                UpdatePanel();
            }
            if (DataProvider.LocalPlayerDataMgr.MoneyDataDirty)
            {
                // A money change only updates the money label.
                moneyText.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
            }
            base.OnUpdate();
        }

        protected override void OnPreHide()
        {

            base.OnPreHide();
        }
		protected override void OnPostHide ()
		{
			// Selections in the fusion and star-up templates do not survive a hide.
			equipFusion.ClearData ();
			equipStarUp.ClearData ();
			GuideManager.Instance.OnWindowHide(GuideWindowID);
			base.OnPostHide();
		}

		protected override Transform DoSearch (string conditionType, object conditionValue)
		{
			// conditionValue is cast to int before the condition type is checked, so every search
			// needs a boxed int. Only "Fusion" is answered; other types return null.
			int index = (int)conditionValue;
			if(conditionType == "Fusion")
			{
				return this.equipFusion.DoSearch(index);
			}
			else
			{
				return null;
			}
		}

        public void OnTabChanged()
        {
            // Acts only for the tab whose toggle is now on.
            if (UITabControl.current.value) 
			{
                UpdateFunPart(tabControl.selectIndex);
            }
        }
        #region 静态工具函数
        /// <summary>
        /// Sets the star sprites under obj: max 0 hides them all, otherwise the first count sprites
        /// are filled and the rest use "UI_Common_Star_01". When count exceeds the sprite count,
        /// the first (count minus that number) sprites use the next sprite up. With five sprites
        /// and count 7, indices 0 and 1 get "UI_Common_Star_04" and indices 2 to 4 get
        /// "UI_Common_Star_03".
        /// </summary>
        public static void ShowStar(GameObject obj, int count, int max)
        {
            UISprite[] spritearr = obj.GetComponentsInChildren<UISprite>(true);

            int start = 3;
            for (int i = 0; i < spritearr.Length; ++i)
            {
                if (max == 0)
                {
                    spritearr[i].gameObject.SetActive(false);
                }
                else
                {
                    spritearr[i].gameObject.SetActive(true);
                    if (i < count)
                    {
                        if (i + spritearr.Length < count)
                        {
                            spritearr[i].spriteName = "UI_Common_Star_0" + (start + 1).ToString();
                        }
                        else
                        {
                            spritearr[i].spriteName = "UI_Common_Star_0" + (start).ToString();
                        }
                    }
                    else
                    {
                        spritearr[i].spriteName = "UI_Common_Star_01";
                    }
                }
            }
        }
        #endregion

        #region 数据更新 

        /// <summary>
        /// 更新显示数据
        /// </summary>
        /// <param name="itemData"></param>
        public void RefreshData(ItemDataBase itemData)
        {
            moneyText.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
			equipInfo.RefreshData(itemData);
			// Only the first active template, in the order strengthen, star-up, fusion, receives
			// the item; the others keep their old data until their tab is shown.
			if(equipStrengthen.gameObject.activeSelf)
			{
				equipStrengthen.RefreshData(itemData);
			}
			else if(equipStarUp.gameObject.activeSelf)
			{
				equipStarUp.RefreshData(itemData);
			}
			else if(equipFusion.gameObject.activeSelf)
			{
				equipFusion.RefreshData(itemData);
			}
        }

        /// <summary>
        /// 升级刷新数据
        /// </summary>
        public void UpdatePanel()
        {
            // lastItemData must already be set, because its guid is used to fetch the current copy
            // from the player; the fresh result replaces it.
            ItemDataBase itemData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetEquip(lastItemData.guid_);
            lastItemData = itemData;
            this.RefreshData(lastItemData);
        }
        #endregion

        /// <summary>
        /// Returning false cancels the tab switch. Tab 1 needs EQUIP_INTEGRATION, and tab 2 needs
        /// EQUIP_STARUPGRADE and an item of quality 2 or more. A blocked switch shows a tip built
        /// from FuncLimitCfgHelper, and when that config lookup returns null the switch is allowed.
        /// Tab 0 is never blocked.
        /// </summary>
        private bool OnSwitchGuard(UITabItem item, int index)
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			limitWarningPart.gameObject.SetActive (false);
            if (index == 1) 
			{
                if (player.IsGameFunctionEnable(GameFunctionTypes.EQUIP_INTEGRATION))
                { 
                } 
				else 
				{
					FuncLimitData data = FuncLimitCfgHelper.Instance.Get((short)GameFunctionTypes.EQUIP_INTEGRATION);
                    if (data != null) 
					{
						string strFormat = Localization.Get("Level_Limit_Text" + data.open_type_.ToString());
						string strValue = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.EQUIP_INTEGRATION);
						FlyTipsWindow.PushFlyTips(string.Format(strFormat, strValue));
                        return false; 
                    }
                }
            } 
			else if (index == 2) 
			{
                // Quality is read from lastItemData before the feature check, for every switch to
                // tab 2.
                short star = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)CalcFunctionHelper.EquipAttr.quality, this.lastItemData);
                if (player.IsGameFunctionEnable(GameFunctionTypes.EQUIP_STARUPGRADE))
                {
					// Star-up needs at least quality 2, which the tip names.
					if (star < 2)
					{
						FuncLimitData data = FuncLimitCfgHelper.Instance.Get((short)GameFunctionTypes.EQUIP_STARUPGRADE);
						if (data != null) 
						{
							string strFormat = Localization.Get("Equip_Limit_Text");
							// Builds the quality-2 name wrapped in its color code, with "[-]"
							// closing the NGUI color tag.
							string strValue = ColorCfgHelper.Instance.GetQualityColor(2) + Localization.Get("Quality_Text_" + 2) + "[-]";
							FlyTipsWindow.PushFlyTips(string.Format(strFormat, strValue));
							return false; 
						}
					}
					else
					{
					}
                }
				else
				{
					FuncLimitData data = FuncLimitCfgHelper.Instance.Get((short)GameFunctionTypes.EQUIP_STARUPGRADE);
					if (data != null) 
					{
						// The tip format key is "Level_Limit_Text" plus the config's open_type_,
						// filled with the limit's value text.
						string strFormat = Localization.Get("Level_Limit_Text" + data.open_type_.ToString());
						string strValue = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.EQUIP_STARUPGRADE);
						FlyTipsWindow.PushFlyTips(string.Format(strFormat, strValue));
						return false; 
					}
				}
            }
            return true;
        }

        #region 成员命令
        /// <summary>
        /// Skips null and non-GameObject entries. Each later GameObject overwrites
        /// limitWarningPart, so the last one wins.
        /// </summary>
        private void LimitWarningInit(UnityEngine.Object[] items)
        {
            if (items == null)
            {
                return;
            }
            for (int i = 0; i < items.Length; i++)
            {
                GameObject go = items[i] as GameObject;
                if (go == null)
                {
                    continue;
                }
                limitWarningPart = go.GetComponent<LimitWarning>();
            }
        }

        /// <summary>
        /// Switches the visible parts for tab index 0, 1 or 2 and redraws the item; any other index
        /// leaves the parts as they are but still redraws. The info panel shows only on tab 0, and
        /// the list only on tabs 1 and 2.
        /// </summary>
        private void UpdateFunPart(int index)
        {
            limitWarningPart.gameObject.SetActive(false);
			if(index == 0)
			{
				equipInfo.gameObject.SetActive(true);
				listView.gameObject.SetActive(false);
				this.equipStrengthen.ChangeState(true);
				this.equipStarUp.ChangeState(false);
				this.equipFusion.ChangeState(false);
			}
			else if(index == 1)
			{
				listView.gameObject.SetActive(true);
				this.equipFusion.ChangeState(true);
				equipInfo.gameObject.SetActive(false);
				this.equipStrengthen.ChangeState(false);
				this.equipStarUp.ChangeState(false);
			}
			else if(index == 2)
			{
				listView.gameObject.SetActive(true);
				this.equipStarUp.ChangeState(true);
				equipInfo.gameObject.SetActive(false);
				this.equipStrengthen.ChangeState(false);
				this.equipFusion.ChangeState(false);
			}
			// RefreshData runs after the ChangeState calls and picks its template by activeSelf.
			this.RefreshData(lastItemData);
        }

        /// <summary>
        /// 点击前往图鉴按钮
        /// </summary>
        /// <param name="sender"></param>
        private void OnClickGoAtlasBtn(UIEventDispatcher sender)
        {
			// Opens the atlas with arguments 2 and 0 plus the current item's class id, so
			// lastItemData must be set.
			UIManager.Show<AtlasHandBookWindow>(2, 0, lastItemData.class_id_, OpenAtlasHandBookPopupWindowType.Open);
        }
        #endregion
	}
}
