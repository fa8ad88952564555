/*
 * Recharge shop window. Each refresh rebuilds shopItems from the card map and then the goods map,
 * and refreshes the list view padded to whole pages. OnFillListViewData, bound once during
 * initialization, fills each cell with a PayShopItemTemplete. OnUpdate refreshes the window
 * whenever the local money data is flagged dirty. The VIP button either opens VipWindow or hides
 * this window, depending on the rollback stack.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using GameObj.Configs;
using UserInterface.Controls;
using UserInterface.Data;
using GameObj.Components;
using UserInterface.Events;



namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/PayWindow")]
	public sealed partial class PayWindow : UIWindow
	{
		[System.Serializable]
		[HideInInspector]
		public sealed class TopElement
		{
			
		}
		
		[SerializeField]
		private UIListView listView = null;
		
		[HideInInspector][SerializeField]
		internal string curLVStr = string.Empty;
		[HideInInspector][SerializeField]
		internal string curExpStr = string.Empty;
		[HideInInspector][SerializeField]
		internal float explineValue = 0f;
		[HideInInspector][SerializeField]
		internal string nextLVStr = string.Empty;
		[HideInInspector][SerializeField]
		internal string nextExpStr = string.Empty;
		
		
		
		#region 商店界面
		
		/// <summary>
		/// Cards come first and goods after them; a list-view cell index maps straight to this
		/// list.
		/// </summary>
		private List<RechargeCfgData> shopItems = new List<RechargeCfgData>();
		
		private void FillTopElementData()
		{
		}
		
		/// <summary>
		/// 生成商店物品
		/// </summary>
		private void InitShopData()
		{
			shopItems.Clear();
			// The maps are walked with Begin, then Next until it returns false, reading Value on
			// each step; Begin has to come first.
			RechargeCfgHelper.Instance.recharge_card_map_.Begin();
			while (RechargeCfgHelper.Instance.recharge_card_map_.Next())
			{
				shopItems.Add(RechargeCfgHelper.Instance.recharge_card_map_.Value);
			}
			RechargeCfgHelper.Instance.recharge_good_map_.Begin();
			while (RechargeCfgHelper.Instance.recharge_good_map_.Next())
			{
				shopItems.Add(RechargeCfgHelper.Instance.recharge_good_map_.Value);
			}
		}
		
			
		
		private void InitListView()
		{
			// The binder is added only in OnInitialized; adding it again would make each cell be
			// filled more than once.
			listView.dataBinder += OnFillListViewData;
			
		}
		
		private bool OnFillListViewData(UIListView sender, GameObject go, int index)
		{
			PayShopItemTemplete temp = go.GetComponent<PayShopItemTemplete>();
			// Cells past the last item are padding and get the empty fill.
			if (index < shopItems.Count)
			{
				temp.FillData(shopItems[index]);
			}
			else
			{
				temp.FillData();
			}
		
			return true;		
		}
		
		#endregion	
		
		
		#region UIWindowUpdate
		
		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}
		
		protected override bool OnInitialized()
		{
			InitListView();
			return base.OnInitialized();
		}
		
		protected override void OnRefresh()
		{
			FillVipData();
			FillShopData();
			
			base.OnRefresh();
		}
		
		protected override void OnUpdate()
		{
			if (!this.gameObject.activeSelf)
			{
				return;
			}

            // A money change triggers a full refresh, which rebuilds the shop list and the VIP
            // data.
            if (UserInterface.Data.DataProvider.LocalPlayerDataMgr.MoneyDataDirty)
            {
                this.Refresh();
            }
            
			base.OnUpdate();
		}
		
		protected override void OnPostShow()
		{
			base.OnPostShow();
		}
		
		protected override void OnPostHide()
		{
			base.OnPostHide();
		}
		
		
		/// <summary>
		/// 填充商店数据
		/// </summary>
		void FillShopData()
		{
			InitShopData();
			int count = 0;
			// Pads the count up to a whole number of pages of rows*cols cells. Example: with 2x3
			// (6 per page), 8 items give (1+1)*6 = 12 cells, 12 items stay 12, and 0 items give
			// one empty page of 6.
			if (shopItems.Count % (listView.rows * listView.cols) != 0)
			{
				count = (shopItems.Count / (listView.rows * listView.cols) + 1) * (listView.rows * listView.cols);
			}
			else
			{
				count = shopItems.Count;
				if (count == 0)
				{
					count = listView.rows * listView.cols;
				}
			}
			// With no selection, the list is drawn from cell 0; otherwise it starts at the
			// selected cell so the position is kept.
			if (listView.SelectIndex == -1)
			{
				listView.Refresh(0, count);
			}
			else
			{
				listView.Refresh(listView.SelectIndex, count);
			}
		
		}

        /// <summary>
        /// 显示VIP面板
        /// </summary>
        /// <param name="sender"></param>
        void OnVIPInfoClick(UIEventDispatcher sender)
        {
            // If VipWindow is already on the rollback stack, this window is hidden instead of
            // opening a second VipWindow.
            bool isVipWindowHiden = true;
            List<UIWindow> list = UIManager.PeekRoolback();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] is VipWindow)
                    {
                        isVipWindowHiden = false;
                        break;
                    }
                }
            }

            if (isVipWindowHiden == true)
            {
                UIManager.Show<VipWindow>();
            }
            else
            {
                UIManager.Hide<PayWindow>();
            }
        }
		
		#endregion

	}
}
