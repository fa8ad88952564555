/*
 * Binds one row of the hegemony ranking list. The entry at the row's index in
 * RankComponent.Rank_Hegemony supplies the rank badge, the name, VIP and level text, the score,
 * and one servant icon per fight servant. Nothing is kept between calls except playerID; the row
 * is rewritten from the ranking data each time BindData runs.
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
    class HegemonyRankDataProvider : UIListViewItem
    {
        public UILabel 			playerRankNum = null;
        public UILabel 			playerName = null;
        public UILabel 			playerVipNum = null;
        public UILabel 			playerLevel = null;
        public UILabel 			playerLayer = null;
         public GameObject 		iconList = null;

		public UIWindow 		uiWindow = null;
		public UILabel			curPoint = null;



		public GameObject 		rank_1 = null;
		public GameObject 		rank_2 = null;
		public GameObject 		rank_3 = null;
		public GameObject 		rank_normal = null;

        [HideInInspector]
        public long playerID = 0;

        public override void Initialize(UIListView listView, GameObject go)
        {
        }
        public override bool BindData(GameObject go, int index)
        {
            if (go != null)
            {
				// All four badges are hidden first so that a reused row never keeps an earlier
				// badge. Indexes 0–2 then get rank_1 to rank_3, and every later index gets
				// rank_normal.
				rank_normal.SetActive (false);
				rank_1.SetActive (false);
				rank_2.SetActive (false);
				rank_3.SetActive (false);
				if(0 == index)
				{
					rank_1.SetActive(true);
				}
				else if(1 == index)
				{
					rank_2.SetActive(true);
				}
				else if(2 == index)
				{
					rank_3.SetActive(true);
				}
				else
				{
					rank_normal.SetActive (true);
				}
				RankInfo player = RankComponent.Rank_Hegemony [index];
				playerID = player.player_.id_;
				
				// The displayed rank is one-based, so index 0 shows 1.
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
				while(player.fight_servants_.Next ())
				{
					// Begin, then Next and Value, walk the fight servants in order, and the nth
					// servant goes to the nth icon under iconList.
					UIGridItem rank = ranks [rank_idx];
					rank.SetWindow (uiWindow);
					rank.ShowName (false);
					rank.ShowNum (false);
					ServantItemData item = new ServantItemData();
					item.class_id_ =  player.fight_servants_.Value.class_id_;
					rank.ShowServantInfo(item,0);

					// curPoint is written only inside this loop, so it is updated only when the
					// player has at least one fight servant.
					curPoint.text = player.rank_keys_.ToString() ;//分数
					rank_idx ++;
				}
            }
            return true;
        }
    }
}
