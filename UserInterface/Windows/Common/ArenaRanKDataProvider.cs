/*
 * Binds one row of the arena ranking list, where list index i shows rank i+1. BindData takes the
 * rank's title from OfflinePvPCfgDataHelper's title ranges and shows one of the top-three or
 * normal badges. It then searches a sorted copy of RankComponent.Rank_Arena for an entry whose
 * rank_keys_ equals the rank. A match fills the player fields and servant icons and records
 * playerId. Otherwise the row shows the AI grid with a placeholder name and values taken from the
 * robot pool bucket that covers that rank.
 */
using System.Collections.Generic;
using UnityEngine;
using GameObj.Configs;
using UserInterface.Controls;
using GameObj;
using UserInterface.Basis;
using GameObj.Assistant;
using GameObj.Components;
using UserInterface.Data;

namespace UserInterface.Windows.Common
{
    internal class ArenaRanKDataProvider : UIListViewItem
    {
        public UILabel playerRankNum = null;
        public UILabel playerName = null;
        public UILabel playerVipNum = null;
        public UILabel playerLevel = null;
        public UILabel playerLayer = null;
        public GameObject iconList = null;
        public  UIWindow uiWindow = null;
        public GameObject grayMask = null;

        public GameObject rank_1 = null;
        public GameObject rank_2 = null;
        public GameObject rank_3 = null;
        public GameObject rank_normal = null;

        public GameObject preview_disable = null;
        public GameObject preview_enable = null;
        public GameObject ai_grids = null;
        public GameObject player_grids = null;

        public UILabel pointDesc = null;
        /// <summary>
        /// Id of the ranked player shown in this row; it is set only when a real player fills the
        /// row.
        /// </summary>
        [HideInInspector]
        public long playerId = 0;

        public override void Initialize(UIListView listView, GameObject go)
        {
        }

        // 数据更改时响应
        public override bool BindData(GameObject go ,int index)
        {
            if (go != null)
            {
                // Rows are zero-based while ranks start at 1, so index 0 is rank 1. The first
                // title whose min_rank_ to max_rank_ range contains the rank wins; if none does,
                // pointDesc keeps its previous text.
                int rank = index + 1;
                var titles = OfflinePvPCfgDataHelper.Instance.titles_;
                for (int i = 0; i < titles.Count; i++)
                {
                    if (rank >= titles[i].min_rank_ && rank <= titles[i].max_rank_)
                    {
                        pointDesc.text = titles[i].title_;
                        break;
                    }
                }
                // All four badges are cleared before exactly one is switched back on, so the row
                // never shows two at once whatever it showed before.
                rank_normal.SetActive(false);
                rank_1.SetActive(false);
                rank_2.SetActive(false);
                rank_3.SetActive(false);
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

                //数据排序，为了让arenarank_value中排名和index对应起来
                List<RankInfo> list = new List<RankInfo>();
                // Copies Rank_Arena and selection-sorts the copy by rank_keys_ ascending, leaving
                // the source untouched. Each pass takes the smallest remaining entry (the first
                // one found among equals, since the test is strict) and removes it. Example: keys
                // 3, 1, 2 become 1, 2, 3.
                list.AddRange(RankComponent.Rank_Arena);
                List<RankInfo> tempList = new List<RankInfo>();  //排序后list
                var listCount = list.Count;
                for (int i = 0; i < listCount; i++)
                {
                    RankInfo temp = list[0];
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (temp.rank_keys_ > list[j].rank_keys_)
                        {
                            temp = list[j];
                        }
                    }
                    tempList.Add(temp);
                    list.Remove(temp);
                }
                list.Clear();
                list.AddRange(tempList);


                RankInfo dataInfo = null;
                bool hasDataInfo = false;
                // The loop does not stop at a match, so if several entries share the rank, the
                // last one in sorted order is shown.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].rank_keys_ == index + 1)
                    {
                        hasDataInfo = true;
                        dataInfo = list[i];
                    }

                }
                // Every grid icon is cleared first, so icons beyond the player's servant count
                // stay empty.
                UIGridItem[] gridItems = iconList.GetComponentsInChildren<UIGridItem>(true);
                for (int i = 0; i < gridItems.Length; i++)
                {
                    gridItems[i].SetWindow(uiWindow);
                    gridItems[i].ShowServantInfo(null,0);
                }
                grayMask.SetActive(false);
                if (hasDataInfo)
                {
                    preview_enable.SetActive(true);
                    preview_disable.SetActive(false);
                    ai_grids.SetActive(false);
                    player_grids.SetActive(true);

                    playerId = dataInfo.player_.id_;
                    playerRankNum.text = (index + 1).ToString();
                    playerName.text = dataInfo.player_.name_;
                    playerVipNum.text = "VIP " + dataInfo.player_.vip_level_.ToString();
                    playerLevel.text = "Lv." + dataInfo.player_.level_.ToString();
                    playerLayer.text = dataInfo.player_.fight_point_.ToString();
                    int count = 0;
                    // Servants fill the grid icons in the map's iteration order, so the grid must
                    // have at least as many UIGridItem children as fight_servants_ has entries.
                    dataInfo.fight_servants_.Begin();
                    while (dataInfo.fight_servants_.Next())
                    {
                        UIGridItem curIcon = gridItems[count];
                        curIcon.SetWindow(uiWindow);
                        curIcon.ShowName(false);
                        curIcon.ShowNum(false);
                        ServantItemData data = new ServantItemData();
                        data.class_id_ = dataInfo.fight_servants_.Value.class_id_;
                        curIcon.ShowServantInfo(data, 0);
                        count++;
                    }

                }
                else
                {
                    preview_enable.SetActive(false);
                    preview_disable.SetActive(true);
                    ai_grids.SetActive(true);
                    player_grids.SetActive(false);
                    playerName.text = "神秘人";
                    playerVipNum.text = "VIP 0";
                    // No ranked player holds this rank, so a robot from offline_rank_robot_pool_
                    // is shown, and the pool's keys act as upper bounds of rank buckets.
                    List<int> poolKeys = new List<int>();
                    List<int> sortedKeys = new List<int>();
                    short level = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_;
                    OfflinePvPCfgDataHelper.Instance.offline_rank_robot_pool_.Begin();
                    while (OfflinePvPCfgDataHelper.Instance.offline_rank_robot_pool_.Next())
                    {
                        poolKeys.Add(OfflinePvPCfgDataHelper.Instance.offline_rank_robot_pool_.Key);
                    }

                    var poolKeyCount = poolKeys.Count;
                    // Selection sort of the pool keys, smallest first, so the bucket search below
                    // can stop at the first fit.
                    for (int i = 0; i < poolKeyCount; i++)
                    {
                        int temp = poolKeys[0];
                        for (int j = 0; j < poolKeys.Count; j++)
                        {
                            if (temp >= poolKeys[j])
                            {
                                temp = poolKeys[j];
                            }
                        }
                        sortedKeys.Add(temp);
                        poolKeys.Remove(temp);
                    }

                    for (int i = 0; i < sortedKeys.Count; i++)
                    {
                        // Picks the smallest key not below the rank. Example: keys 10, 50 and 100
                        // with rank 37 choose bucket 50, whose first FightServant supplies the
                        // fight point and whose first servant supplies the level. If the rank
                        // exceeds every key, the rank, level and fight point labels are left
                        // unchanged.
                        if (index + 1 <= sortedKeys[i])
                        {
                            List<FightServant> fs = OfflinePvPCfgDataHelper.Instance.offline_rank_robot_pool_[sortedKeys[i]];
                            FightServant curFs = fs[0];
                            playerLayer.text = CalcFunctionHelper.Instance.GetAIFightPoint(curFs).ToString();
                            playerLevel.text = "Lv." + curFs.fight_servants_[0].level_.ToString();
                            playerRankNum.text = (index + 1).ToString();
                            break;
                        }
                    }
                }
            }
            // Returns true even when go is null, in which case nothing is bound.
            return true;
        }
    }
}
