using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows.Common;
using GameObj.Components;

namespace UserInterface.Windows.Window
{
	/// <summary>
	/// 竞技场排行榜: the TotalRankWindow page of the offline arena's ranking, 100 rows by rank from RankComponent.Rank_Arena (a rank no player holds shows the robot of that rank). Flush asks the server for the list; its
	/// reply sets listView's count. A row's check button asks for that player's servants.
	/// </summary>
	[AddComponentMenu("SylaNo/UIElement/ArenaRankTemplate")]
	public class ArenaRankTemplate : UIDataSource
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
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, (sbyte)RankComponent.RankListType.ARENA, RankComponent.Time_Arena);
		}

		private void OnPressCheck(UIEventDispatcher sender, GameObject go)
		{
			ArenaRanKDataProvider row = go.GetComponent<ArenaRanKDataProvider>();
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_PVP_DETAIL_DATA, row.playerId);
		}
	}
}
