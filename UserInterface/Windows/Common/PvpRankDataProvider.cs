/*
 * Binds one row of the PvP ranking list from RankComponent.Rank_Pvp at the row's index. It shows a
 * one-based rank number, the name, VIP and level text, the score, and one servant icon per fight
 * servant. It fills the row the same way as the hegemony rank row but has no rank badges.
 */
using UnityEngine;
using System.Diagnostics;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;
using Debug = UnityEngine.Debug;
using GameObj.Components;
using GameObj;

namespace UserInterface.Windows.Common
{
    class PvpRankDataProvider : UIListViewItem
    {
        public UILabel 			playerRankNum = null;
        public UILabel 			playerName = null;
        public UILabel 			playerVipNum = null;
        public UILabel 			playerLevel = null;
        public UILabel 			playerLayer = null;
         public GameObject 		iconList = null;

		public UIWindow 		uiWindow = null;
		public UILabel			curPoint = null;

        [HideInInspector]
        public long playerID = 0;

        public override void Initialize(UIListView listView, GameObject go)
        {
        }
        public override bool BindData(GameObject go, int index)
        {
            if (go != null)
            {

				RankInfo player = RankComponent.Rank_Pvp [index];
				playerID = player.player_.id_;
				
				playerRankNum.text = ( index + 1 ).ToString();
				playerName.text  = player.player_.name_;
				playerVipNum.text = "VIP:" + player.player_.vip_level_.ToString ();
				playerLevel.text = "Lv." + player.player_.level_.ToString();

				UIGridItem[] ranks = iconList.GetComponentsInChildren<UIGridItem> (true);
				// Every icon is cleared first, so a player with fewer servants than icons leaves
				// the extra icons empty.
				for (int i = 0; i < ranks.Length; i++)
				{
					ranks [i].SetWindow (uiWindow);
					ranks [i].ShowServantInfo (null, 0);

				}
				
				int rank_idx = 0;
				player.fight_servants_.Begin ();
				// Begin, then Next and Value, walk the fight servants in order and fill icons from
				// index 0. curPoint is written only inside this loop, so it changes only when the
				// player has at least one servant.
				while(player.fight_servants_.Next ())
				{
					UIGridItem rank = ranks [rank_idx];
					rank.SetWindow (uiWindow);
					rank.ShowName (false);
					rank.ShowNum (false);
					ServantItemData item = new ServantItemData();
					item.class_id_ =  player.fight_servants_.Value.class_id_;
					rank.ShowServantInfo(item,0);
					
					curPoint.text = player.rank_keys_.ToString() ;//分数
					rank_idx ++;
				}

            }
            return true;
        }
    }
}
