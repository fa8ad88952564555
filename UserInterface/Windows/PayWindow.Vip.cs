using UserInterface.Data;

namespace UserInterface.Windows
{
	public sealed partial class PayWindow
	{
		/// <summary>
		/// The VIP part: the level, the experience (recharged gold) over it and toward the next
		/// level, and the progress bar's share.
		/// </summary>
		private void FillVipData()
		{
			FullPlayerInfo info = DataProvider.LocalFullPlayerData;
			short level = info.vip_level_;
			long curExp = info.vip_exp_ - VipWindow.GetNeedVipExp(level);
			long nextExp = VipWindow.GetNeedVipExpSingle((short)(level + 1));
			curLVStr = "VIP" + level;
			nextLVStr = nextExp > 0 ? "VIP" + (level + 1) : string.Empty;
			curExpStr = curExp.ToString();
			nextExpStr = nextExp.ToString();
			explineValue = nextExp > 0 ? UnityEngine.Mathf.Clamp01((float)curExp / nextExp) : 1f;
		}
	}
}
