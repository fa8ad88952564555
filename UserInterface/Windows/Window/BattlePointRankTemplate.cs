using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows.Common;
using GameObj.Components;

namespace UserInterface.Windows.Window
{
	/// <summary>
	/// 战力排行榜: the TotalRankWindow page of the battle-power ranking, rows from RankComponent.Rank_Fight. Flush asks the server for the list; its
	/// reply sets listView's count. A row's check button asks for that player's servants.
	/// </summary>
	[AddComponentMenu("SylaNo/UIElement/BattlePointRankTemplate")]
	public class BattlePointRankTemplate : UIDataSource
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
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, (sbyte)RankComponent.RankListType.FIGHT, RankComponent.Time_Fight);
		}

		private void OnPressCheck(UIEventDispatcher sender, GameObject go)
		{
			BattlePointRankDataProvider row = go.GetComponent<BattlePointRankDataProvider>();
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_BATTLE_DETAIL_DATA, row.playerId);
		}
	}
}
