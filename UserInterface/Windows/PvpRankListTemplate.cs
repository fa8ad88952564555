/*
 * Embeddable panel for the offline PvP top-20 rank list. Flush asks for new data by raising
 * UPDATE_RANK_LIST with the pvp rank type and RankComponent.Time_PVP. Pressing an entry raises
 * COMMIT_PVP_DETAIL_DATA with the player id held by that entry's PvpRankDataProvider.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Components;
using GameObj;
using GameObj.Configs;
using UserInterface.Events;
using UserInterface.Windows.Common;
namespace UserInterface.Windows
{
    /// <summary>
    /// 离线pvp 20名排行榜
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/PvpRankListTemplate")]
    public sealed class PvpRankListTemplate : UIDataSource
    {
        public UIListView listView = null;

        /// <summary>
        /// 显示/隐藏pvp排行榜
        /// </summary>
        /// <param name="flag">是否显示</param>
        public void Show(bool flag)
        {
            // Calls SetActive only when the state actually changes.
            if (base.gameObject.activeSelf != flag)
            {
                base.gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Flush()
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, (sbyte)RankingType.pvp_rank, RankComponent.Time_PVP);
        }

        void OnPressCheck(UIEventDispatcher sender, GameObject go)
        {
            // The pressed item's PvpRankDataProvider supplies the player id sent with the detail
            // request.
            PvpRankDataProvider o = go.GetComponent<PvpRankDataProvider>();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_PVP_DETAIL_DATA, o.playerID);
        }
    }
}
