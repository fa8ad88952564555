using System;

namespace UserInterface.Windows
{
	/// <summary>
	/// 快速购买元素.
	/// </summary>
	[Serializable]
	public enum QuickBuyElementType
	{
		/// <summary>
		/// 进度卷轴快速购买元素.
		/// </summary>
		BuyMissionInfoElement
	}
}
