using GameObj.Configs;
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Data;

namespace UserInterface.Windows
{
	/// <summary>
	/// A page of the VIP window: a VIP level (curIndex), what it grants, its gift's price and
	/// whether the gift was got.
	/// </summary>
	[AddComponentMenu("SylaNo/UIElement/VipWindowProvider")]
	public class VipWindowProvider : UIListViewItem
	{
		/// <summary>The VIP level the page shows.</summary>
		public int curIndex = 0;

		[SerializeField]
		private UILabel levelLabel = null;

		[SerializeField]
		private UILabel descLabel = null;

		[SerializeField]
		private UILabel priceLabel = null;

		[SerializeField]
		private GameObject gotTag = null;

		public override bool BindData(GameObject go, int index)
		{
			curIndex = index;
			VipLevelUpCfgData cfg = null;
			VipLevelUpCfgHelper.Instance.data_.TryGetValue((short)index, out cfg);
			levelLabel.text = "VIP" + index;
			descLabel.text = cfg != null ? cfg.desc_ : string.Empty;
			priceLabel.text = cfg != null ? cfg.gift_price_.ToString() : string.Empty;
			gotTag.SetActive(DataProvider.SceneObjProvider.GetRealLocalPlayer().IsVipLevelGiftGotted((byte)index));
			return true;
		}
	}
}
