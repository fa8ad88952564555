using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows.Common;
using GameObj.Components;

namespace UserInterface.Windows.Window
{
	/// <summary>
	/// 副本（镇魂塔）排行榜: the TotalRankWindow page of the dragon tower's ranking, rows from RankComponent.Rank_Tower. Flush asks the server for the list; its
	/// reply sets listView's count. A row's check button asks for that player's servants.
	/// </summary>
	[AddComponentMenu("SylaNo/UIElement/DFRankListTemplate")]
	public class DFRankListTemplate : UIDataSource
	{
		public UIListView listView = null;

		public void Show(bool flag)
		{
			if (gameObject.activeSelf != flag)
			{
				gameObject.SetActive(flag);
			}
		}

		public void Flush()
		{
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, (sbyte)RankComponent.RankListType.TOWER, RankComponent.Time_Tower);
		}

		private void OnPressCheck(UIEventDispatcher sender, GameObject go)
		{
			DFRanKDataProvider row = go.GetComponent<DFRanKDataProvider>();
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_DF_DETAIL_DATA, row.playerId);
		}
	}
}
