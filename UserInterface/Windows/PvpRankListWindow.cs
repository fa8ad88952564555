/*
 * Standalone window form of the offline PvP rank list. It sizes its list view from the cached
 * RankComponent.Rank_Pvp data on every show. Pressing an entry raises COMMIT_PVP_DETAIL_DATA with
 * that entry's player id.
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
    /// 离线pvp 20名排行榜 在大厅和寻找对手界面 把排行榜扣进来即可
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/PvpRankListWindow")]
    public sealed class PvpRankListWindow : UIWindow
    {
        [SerializeField]
        private UIListView listView = null;

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override void OnShutdown()
        {

            base.OnShutdown();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        protected override void OnPreShow()
        {
            // The count is set just before each show, so the list matches whatever rank data
            // RankComponent holds at that moment; this window does not request new data itself.
            listView.Count = RankComponent.Rank_Pvp.Count;
            base.OnPreShow();
        }

        void OnPressCheck(UIEventDispatcher sender, GameObject go)
        {
            PvpRankDataProvider o = go.GetComponent<PvpRankDataProvider>();
            // The player id is read from the pressed item's PvpRankDataProvider and sent with the
            // detail event.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_PVP_DETAIL_DATA, o.playerID);
        }
    }
}
