/*
 * VIP window that keeps its list and labels in step with the local player's VIP data. OnPreShow
 * saves the current VIP level and exp, calls FlushAllData(false), and may set the list start from
 * a requested level. OnUpdate then calls FlushAllData(true) when the item bag is dirty, and
 * FlushAllData(false) when the level rose or the exp changed, after which it renews the saved
 * pair. The static helpers add up per-level need_exp_ from VipLevelUpCfgHelper, and
 * GetCurExpToNextLevel subtracts those amounts from the player's exp. Clicks page the list, claim
 * level gift boxes and handle the pay button.
 */
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Windows.Common;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows;

namespace UserInterface.Windows
{
	/// <summary>
	/// VIP界面脚本.
	/// </summary>
	[AddComponentMenu("SylaNo/UIWindows/VipWindow")]
	public sealed partial class VipWindow : UIWindow
	{
		public UILabel curVipLevel = null;
		public UILabel progressNum = null;
		public UILabel nextVipLevel = null;
		public UILabel needMoney = null;
		public UISlider sliderObject = null;
		public UIListView listView = null;
	    /// <summary>
	    /// Snapshot that OnUpdate compares against to detect VIP changes.
	    /// </summary>
	    private short oldVipLevel = 0;
	    private long oldVipExp = 0;
		public void OnEndLeft()
		{
		}

		/// <summary>
		/// The visa.点击充值    敬请期待
		/// </summary>
		/// <param name="sender">Sender.</param>
		private void OnVisa(UIEventDispatcher sender)
		{
			//敬请期待.
			bool create = true;
			// A PayWindow anywhere in the rollback stack makes the window hide itself; with none,
			// or with a null stack, only a tip is shown.
			List<UIWindow> stack = UIManager.PeekRoolback();
			if (stack != null)
			{
				for (int i = 0; i < stack.Count; ++i)
				{
					if (stack[i] is PayWindow)
					{
						create = false;
						break;
					}
				}
			}
			
			if (create)
			{
				FlyTipsWindow.PushFlyTips("敬请期待……");
			}
			else
			{
				UIManager.Hide<VipWindow>();	
			}
		}

		/// <summary>
		/// Raises the get box event.领取礼包
		/// </summary>
		private void OnGetBox(UIEventDispatcher sender, GameObject go)
		{
			VipWindowProvider provider = go.GetComponent<VipWindowProvider>();
			FullPlayerInfo info = UserInterface.Data.DataProvider.LocalFullPlayerData;
			LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			// A box is requested only if that level's gift has not been taken and the player's VIP
			// level is at least the item's index; the index is cast to byte for the check and to
			// short for the event.
			if (!localPlayer.IsVipLevelGiftGotted((byte)provider.curIndex) && info.vip_level_ >= provider.curIndex)
			{
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUG_VIP_BOX, (short)provider.curIndex);
			}


		}

		private void PageNext(UIEventDispatcher sender)
		{
			// Paging forward stops exactly at the configured VIP level limit, and paging back
			// stops at 0.
			if (listView.SelectIndex != GlobalConstCfgHelper.Instance.player_vip_level_limit_)
			{
				listView.SelectIndex++;
			}
		}

		private void PageBack(UIEventDispatcher sender)
		{
			if (listView.SelectIndex != 0)
			{
				listView.SelectIndex--;
			}

		}

		
		protected override void OnPreShow()
		{
		    FullPlayerInfo info = DataProvider.LocalFullPlayerData;
		    oldVipLevel = info.vip_level_;
		    oldVipExp = info.vip_exp_;
            FlushAllData(false);
			// A requested VIP level starts the list at level − 1, so 3 gives index 2;
			// Convert.ToUInt32 throws OverflowException on a negative value.
			if (requestDataArray != null && requestDataArray.Length > 0)
			{
				//点击当前显示，listView定位到当前的VIP等级上
				listView.BeginIndex = (short) System.Convert.ToUInt32(requestDataArray[0])-1;
			}
			base.OnPreShow();
		}

		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}

		protected override void OnUpdate()
		{
			UpdataWindow();
		    FullPlayerInfo info = DataProvider.LocalFullPlayerData;
		    // A drop in level alone does not trigger a refresh, but any change in exp does; the
		    // snapshot is renewed only after the flush.
		    if (oldVipLevel < info.vip_level_ || oldVipExp != info.vip_exp_)
		    {
                FlushAllData(false);
                oldVipLevel = info.vip_level_;
                oldVipExp = info.vip_exp_;
		    }
			base.OnUpdate();
		}

		public void UpdataWindow()
		{
			if (IsShow())
			{
				// The data manager is null-checked before its dirty flag is read, and the flag is
				// only acted on while the window is shown.
				if (DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.ItemBagDataDirty)
				{
					FlushAllData(true);
				}
			}
		}

		/// <summary>
		/// Returns the cumulative exp needed to reach a level by summing need_exp_ for levels 1 to
		/// level and skipping levels with no config; level 0 or less gives 0. With 100 and 200 for
		/// levels 1 and 2, level 2 gives 300.
		/// </summary>
		public static long GetNeedVipExp(short level)
		{
			VipLevelUpCfgData vipLevelUpCfgData =null;
			long need_exp = 0;
			for (short i = 1; i <= level; i++)
			{
				VipLevelUpCfgHelper.Instance.data_.TryGetValue(i, out vipLevelUpCfgData);
				if (vipLevelUpCfgData != null)
				{
					need_exp +=  vipLevelUpCfgData.need_exp_;
				}
			}
			return need_exp;
		}

		public static long GetNeedVipExpSingle(short level)
		{
			VipLevelUpCfgData vipLevelUpCfgData = null;
			VipLevelUpCfgHelper.Instance.data_.TryGetValue(level, out vipLevelUpCfgData);
			if (vipLevelUpCfgData != null)
			{
				return vipLevelUpCfgData.need_exp_;
			}
			return 0;
		}

		/// <summary>
		/// Returns the exp left over after the amounts for levels 1 to curLevel, which equals
		/// vip_exp_ minus GetNeedVipExp(curLevel); with the numbers above, 350 exp at level 2
		/// leaves 50.
		/// </summary>
		private long GetCurExpToNextLevel(short curLevel)
		{
			FullPlayerInfo info = DataProvider.LocalFullPlayerData;
			long tempExp = info.vip_exp_;
			for (short i = 1; i <= curLevel; i++)
			{

				long need_exp = GetNeedVipExpSingle(i);
				tempExp -= need_exp;
			}
			return tempExp;
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
		}
		
		private void OnCheckBoxInfo(UIEventDispatcher sender,GameObject go)
		{
		}
	}
}
