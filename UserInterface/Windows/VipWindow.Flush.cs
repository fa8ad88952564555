using GameObj.Configs;
using UnityEngine;
using UserInterface.Data;

namespace UserInterface.Windows
{
	public sealed partial class VipWindow
	{
		/// <summary>
		/// Shows the level, the experience toward the next level (the gold still needed) and one
		/// page per VIP level up to the cap; keepPage stays on the page shown, otherwise the
		/// player's level is shown. The page shown is the one selected, which Next and Back move.
		/// </summary>
		private void FlushAllData(bool keepPage)
		{
			FullPlayerInfo info = DataProvider.LocalFullPlayerData;
			short level = info.vip_level_;
			long curExp = GetCurExpToNextLevel(level);
			long nextExp = GetNeedVipExpSingle((short)(level + 1));
			curVipLevel.text = "VIP" + level;
			nextVipLevel.text = nextExp > 0 ? "VIP" + (level + 1) : string.Empty;
			progressNum.text = curExp + "/" + nextExp;
			needMoney.text = (nextExp > curExp ? nextExp - curExp : 0).ToString();
			sliderObject.value = nextExp > 0 ? Mathf.Clamp01((float)curExp / nextExp) : 1f;
			int pages = GlobalConstCfgHelper.Instance.player_vip_level_limit_ + 1;
			listView.Refresh(keepPage && listView.BeginIndex >= 0 ? listView.BeginIndex : level, pages);
			listView.SelectIndex = listView.BeginIndex;
		}
	}
}
