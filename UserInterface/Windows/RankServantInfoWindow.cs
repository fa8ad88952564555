using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
	/// <summary>
	/// 排行榜英雄详情: the servants of a ranked player, as the server sent them for a row's check
	/// button. Shown with the list of servants (List&lt;ServantItemData&gt;); a cell a servant, the
	/// cells past the list empty.
	/// </summary>
	[AddComponentMenu("SylaNo/UIWindows/RankServantInfoWindow")]
	public sealed class RankServantInfoWindow : UIWindow
	{
		[SerializeField]
		private GameObject iconList = null;

		[SerializeField]
		private UILabel countLabel = null;

		private List<ServantItemData> m_Servants = new List<ServantItemData>();

		protected override void OnRefresh()
		{
			m_Servants = requestDataArray != null && requestDataArray.Length > 0 ? requestDataArray[0] as List<ServantItemData> : null;
			if (m_Servants == null)
			{
				m_Servants = new List<ServantItemData>();
			}

			UIGridItem[] cells = iconList.GetComponentsInChildren<UIGridItem>(true);
			for (int i = 0; i < cells.Length; i++)
			{
				cells[i].SetWindow(this);
				cells[i].ShowServantInfo(i < m_Servants.Count ? m_Servants[i] : null, 0);
			}
			if (countLabel != null)
			{
				countLabel.text = m_Servants.Count.ToString();
			}

			base.OnRefresh();
		}

		private void OnClose(UIEventDispatcher sender)
		{
			Hide();
		}
	}
}
