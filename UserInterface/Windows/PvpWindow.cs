/*
 * Hosts the arena window with two tab elements. It forwards initialization and shutdown to both
 * elements and sends per-frame updates only to the element of the selected tab. When shown on the
 * arena tab, it starts the connecting indicator, asks the arena element whether list and rank data
 * are needed, and raises a request event for each. OnCommand routes replies by their first element
 * to that element and stops the indicator once both replies have arrived. It also reports show and
 * hide to GuideManager and answers guide searches with the arena element's target.
 */
using CoreSystem.Basis;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UnityEngine;
using GameObj;
using GameObj.Components;
using num = System.Int32;
using System.Collections.Generic;

namespace UserInterface.Windows
{
    /// <summary>
    /// /// 竞技擂台窗口类
    /// </summary>
    [AddComponentMenu("ShadowFinger/UIWindows/PvpWindow")]
    public sealed class PvpWindow : UIWindow
    {
        public enum PvpWindowTagType
        {
            BetBucketTab = 0,
            ArenaTab = 1
        }

        [SerializeField]
        UITabControl mTabControl = null;
        [SerializeField]
        BetBucketTabElement mBetBucketTabElement = null;
        [SerializeField]
        ArenaTabElement mArenaTabElement = null;

        // 用于扫描引导任务需要，请勿改动
        private int GuideWindowID = "PvpWindow".GetHashCode();

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            mBetBucketTabElement.OnElementInitialized();
            mArenaTabElement.OnElementInitialized();
            return base.OnInitialized();
        }
       
        protected override void OnUpdate()
        {
            if (mTabControl.selectIndex == (int)PvpWindowTagType.BetBucketTab)
            {
                mBetBucketTabElement.OnLogicUpdate();
            }
            else if (mTabControl.selectIndex == (int)PvpWindowTagType.ArenaTab)
            {
                mArenaTabElement.OnLogicUpdate();
            }

            base.OnUpdate();
        }

        /// <summary>
        /// Static so other code can read the last shown tab; it is set only when the arena tab is
        /// refreshed.
        /// </summary>
        public static PvpWindowTagType CurTag { get; private set; }

        protected override void OnRefresh()
        {
            // A refresh on the bet tab moves the selection to index 1, the arena tab, instead of
            // showing the bet element.
            if (mTabControl.selectIndex == (int)PvpWindowTagType.BetBucketTab)
            {
                mTabControl.selectIndex = 1;
            }
            else if (mTabControl.selectIndex == (int)PvpWindowTagType.ArenaTab)
            {
                CurTag = PvpWindowTagType.ArenaTab;
                mBetBucketTabElement.HideElement();
                mArenaTabElement.ShowElement(this);
            }
            
            base.OnRefresh();
        }
        /// <summary>
        /// 处理网络指令
        /// </summary>
        protected override void OnCommand()
        {
            // Reply 1 carries the offline PvP list and reply 2 the rank list. Each sets its own
            // flag, and the indicator stops on whichever reply arrives second, so the two may come
            // in either order.
            if (requestDataArray != null && System.Convert.ToInt32(requestDataArray[0]) == 1)
            {
                if (mTabControl.selectIndex == (int)PvpWindowTagType.ArenaTab)
                {
                    mArenaTabElement.RefreshListView(requestDataArray[1] as List<OfflinePvpRankData>);
                    mArenaTabElement.requestList = true;                    

                    if (mArenaTabElement.requestRank)
                        UIHelper.StopConnectWatting(this);
                }
            }
            else if (requestDataArray != null && System.Convert.ToInt32(requestDataArray[0]) == 2)       //排行榜数据请求
            {
                if (mTabControl.selectIndex == (int)PvpWindowTagType.ArenaTab)
                {
                    // The rank list is read only when present, but the flag is set either way so
                    // the indicator can still stop.
                    if (requestDataArray.Length >= 2)
                    {
                        mArenaTabElement.RefreshTopThreeData(requestDataArray[1] as List<RankInfo>);
                    }
                    mArenaTabElement.requestRank = true;                    

                    if (mArenaTabElement.requestList)
                        UIHelper.StopConnectWatting(this);
                }
            }

            base.OnCommand();
        }  

        protected override void OnPreShow()
        {
            base.OnPreShow();
        }

        protected override void OnPreHide()
        {
            // Resetting to the arena tab before hiding means the next show starts on the arena
            // tab, where OnPostShow issues its requests.
            mTabControl.selectIndex = (int)PvpWindowTagType.ArenaTab;
            base.OnPreHide();
        }

        protected override void OnPostShow()
        {
            if (mTabControl.selectIndex == (int)PvpWindowTagType.ArenaTab)
            {
                UIHelper.WaitConnecting(this);
                // Each call reports whether a request is needed; when neither is, the indicator is
                // stopped at once rather than waiting for replies.
                bool needRequestList = mArenaTabElement.RequestListData();
                bool needRequestRank = mArenaTabElement.RequestRankData();
                if (!needRequestList && !needRequestRank) UIHelper.StopConnectWatting(this);
                if (needRequestList) UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.REQUEST_OFFLINE_PVP_LIST_DATA);
                if (needRequestRank) UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST, new object[] { (sbyte)RankComponent.RankListType.ARENA, RankComponent.Time_Arena });
            }

            
            GuideManager.Instance.OnWindowShow(GuideWindowID);

            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        protected override void OnShutdown()
        {
            mBetBucketTabElement.OnElementShutDown();
            mArenaTabElement.OnElementShutDown();
            base.OnShutdown();
        }

        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // Only the offlinePvP condition is answered; any other condition returns null.
            if (conditionType == "offlinePvP")
            {
                return mArenaTabElement.GetGuideElement();
            }
            return null;
        }

        /// <summary>
        /// 当Tab选项卡发生变化时触发
        /// </summary>
        public void OnUITabControlChanged()
        {
            Refresh();
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void OnClosePvpWindow(UIEventDispatcher sender)
        {
            Hide();
            // If a bet is still active when the window closes, the HUD's floating timer is shown
            // and started from BetBucketTabElement.pvpTime.
            if (BetBucketTabElement.curType != PVPTYPE.IDLE)
            {
                UIManager.Window<SafeHUDWindow>().pvpFloatWindow.SetActive(true);
                UIManager.Window<SafeHUDWindow>().StartClock(BetBucketTabElement.pvpTime);
            }
        }
    }
}
