/*
 * Fills one row of the tower ranking list from RankComponent.Rank_Tower, using the row index as
 * both list position and displayed rank. BindData switches on one of four rank badges and writes
 * id, name, VIP level, level and the rank key with a fixed suffix into labels. It then blanks all
 * servant icons under iconList and refills them from the entry's fight servants. playerId is left
 * on the component for code that needs the row's player.
 */
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using GameData.DataDefs;
using GameCommon;
using GameObj;
using GameObj.Components;
using UserInterface.Basis;
using UserInterface.Assistant;
using System.Collections.Generic;

namespace UserInterface.Windows.Common
{
    class DFRanKDataProvider : UIListViewItem
    {

        public UILabel playerRankNum;
        public UILabel playerName;
        public UILabel playerVipNum;
        public UILabel playerLevel;
        public UILabel playerLayer;
        public GameObject iconList;
        public UIWindow uiWindow = null;
        public GameObject rank_1;
        public GameObject rank_2;
        public GameObject rank_3;
        public GameObject rank_normal;

        [HideInInspector]
        public long playerId = 0;

        public override void Initialize(UIListView listView,GameObject go)
        {
        }

        public override bool BindData(GameObject go,int index)
        {
            // A null go skips all binding, yet true is returned either way.
            if (go != null)
            {
                rank_normal.SetActive(false);
                rank_1.SetActive(false);
                rank_2.SetActive(false);
                rank_3.SetActive(false);

                // Only indices 0, 1 and 2 get podium badges. Index 5, for example, gets
                // rank_normal and shows rank "6".
                if (index == 0)
                {
                    rank_1.SetActive(true);

                }
                else if (index == 1)
                {
                    rank_2.SetActive(true);
                }
                else if (index == 2)
                {
                    rank_3.SetActive(true);
                }
                else
                {
                    rank_normal.SetActive(true);
                }

                List<RankInfo> rankinfos_tower = RankComponent.Rank_Tower;
                // Precondition: index must lie within Rank_Tower.
                RankInfo rankinfo = rankinfos_tower[index];

                playerId = rankinfo.player_.id_;
                playerRankNum.text =  (index+1).ToString();
                playerName.text = rankinfo.player_.name_;
                playerVipNum.text = "VIP " + rankinfo.player_.vip_level_.ToString();
                playerLevel.text = "Lv." + rankinfo.player_.level_.ToString();
                // Unlike the battle-point row, the rank key here is followed by a fixed suffix.
                playerLayer.text = rankinfo.rank_keys_.ToString() + "层";

                // Inactive children are included. Every slot is emptied first so servants from an
                // earlier bind do not linger in slots this entry leaves unused.
                UIGridItem[] itemLists = iconList.GetComponentsInChildren<UIGridItem>(true);
                for (int j = 0; j < itemLists.Length; j++)
                {
                    itemLists[j].SetWindow(uiWindow);
                    itemLists[j].ShowServantInfo(null, 0);
                }

                int i = 0;
                rankinfo.fight_servants_.Begin();
                // Each servant read through Begin/Next/Value takes the next grid item, with only
                // its icon visible.
                while (rankinfo.fight_servants_.Next())
                {
                    UIGridItem itemOne = itemLists[i];
                    itemOne.SetWindow(uiWindow);
                    itemOne.ShowName(false);
                    itemOne.ShowNum(false);
                    ServantItemData item = new ServantItemData();
                    item.class_id_ = rankinfo.fight_servants_.Value.class_id_;
                    itemOne.ShowServantInfo(item, 0);
                    i++;
                }
            }


            return true;
        }


    }
}
