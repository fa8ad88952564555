/*
 * Popup that shows the recovery items the player owns, how often that item has been used out of
 * its allowance, and the day's offline PvP entries against the daily maximum. OnRefreshData
 * rebuilds all three labels and sets showBuy when none are owned; OnUpdate reruns it whenever the
 * entry count or item bag dirty flag is set. The use button either switches to the buy popup or
 * raises a USE_ITEM event for the first matching item.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using GameObj.Configs;
using UserInterface.Events;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/OfflinePvpUseCountPopUpWindow")]
	public class OfflinePvpUseCountPopUpWindow : UIWindow
	{
		#region Properties

		[SerializeField]
		UILabel mUseCount = null;
		[SerializeField]
		UILabel mFightCount = null;
		[SerializeField]
		UILabel mOwnCount = null;
		[SerializeField]		
		UIButtonControl mUseBtn = null;
		#endregion

		#region Methods

		bool showBuy = false;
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
			OnRefreshData ();
			base.OnRefresh();
		}

		/// <summary>
		/// Polled every update, so the labels follow server changes to entries or the bag while the
		/// popup is open.
		/// </summary>
		protected override void OnUpdate()
		{
			if (DataProvider.LocalPlayerDataMgr.OfflinePvpEenterCountDirty
				|| DataProvider.LocalPlayerDataMgr.ItemBagDataDirty) {
				OnRefreshData ();
			}
			base.OnUpdate();
		}

		protected override void OnPreShow()
		{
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

		void OnRefreshData()
		{
			GameObj.LocalPlayer lp = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			FullPlayerInfo playinfo = lp.FullPlayerData;
			int itemid = OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_;
			int cur = lp.GetItemCount (itemid);
			// No items owned sets showBuy, which turns the use button into a link to the buy
			// popup.
			if (cur != 0) {
				mOwnCount.text = "[ff0000]" + cur.ToString () + "[-]";
				showBuy = false;
			} else {
				mOwnCount.text = "[ffffff]" + cur.ToString () + "[-]";
				showBuy = true;
			}

			short bag_cur = 0;
			playinfo.bag_data_.items_use_count_.TryGetValue(itemid, out bag_cur);
			int total = lp.GetItemUseCount ( itemid);
			// For example, 2 used of 3 allowed shows white "2 / 3". Once 3 of 3 are used the text
			// turns red and the use button is disabled. The button is re-enabled while uses remain.
			if (bag_cur < total) {
				mUseCount.text = Localization.Get ("Pvp_Item_UserCount_Text") + "：[ffffff]" + bag_cur.ToString () + "[-] / " + total.ToString ();
				mUseBtn.Disabled = false;
			} else {
				mUseCount.text = Localization.Get ("Pvp_Item_UserCount_Text") + "：[ff0000]" + bag_cur.ToString () + "[-] / " + total.ToString ();
				mUseBtn.Disabled = true;
			}

			int max = OfflinePvPCfgDataHelper.Instance.misc_data_.daily_enter_count_;
			// A zero entry count is drawn with the red tag, any other count with white.
			if (playinfo.offline_pvp_.enter_count_ ==0) {
				mFightCount.text = Localization.Get ("Pvp_Fight_Count_Text") + "：[ff0000]" + playinfo.offline_pvp_.enter_count_.ToString () + "[-] / " + max.ToString ();
			} else {
				mFightCount.text = Localization.Get ("Pvp_Fight_Count_Text") + "：[ffffff]" + playinfo.offline_pvp_.enter_count_.ToString () + "[-] / " + max.ToString ();
			}
		}

		void OnUseButtonClicked(UIEventDispatcher sender)
		{
			// This window is hidden before the buy popup is shown, so only one of the two is open.
			if (showBuy) {
				UIManager.Hide<OfflinePvpUseCountPopUpWindow>();
				UIManager.Show<OfflinePvpBuyCountPopUpWindow>();
			} else {
				GameObj.LocalPlayer lp = DataProvider.SceneObjProvider.GetRealLocalPlayer ();
				ItemDataBase mItem = lp.GetFirstItem (OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_);
				// The owned count can be stale, so a missing item just ends the click.
				if (mItem == null)
					return;
				UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.USE_ITEM, mItem.guid_);
			}
		}

		#endregion // Methods
	}
}
