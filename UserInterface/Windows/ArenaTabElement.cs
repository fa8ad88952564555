/*
 * Drives the offline arena tab, which shows a list of opponents to challenge, three head slots for
 * ranks 1 to 3, and a panel with the local player's rank, honor, remaining challenges and fight
 * power. ShowElement stores the window and fills the player panel. OnRequestData loads opponents
 * from the local player's cached matches into the list view. The list view then calls back for
 * each row to fill an ArenaListItemTemplete with that stored window. Each row's fight button
 * either opens a challenge-count popup or raises the enter-room event with its opponent.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj;
using UserInterface.Events;
using GameObj.Configs;
using UserInterface.Data;
using GameObj.Assistant;

namespace UserInterface.Windows
{
    /// <summary>
    /// 竞技场Tab界面
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/ArenaTabElement")]
    public sealed class ArenaTabElement : UIDataSource
    {
        /// <summary>
        /// Three fixed head slots, filled by RefreshTopThreeData from entries with rank keys 1, 2
        /// and 3.
        /// </summary>
        [SerializeField]
        private HeadsElement mHeadsElement = null;
        /// <summary>
        /// Panel for the local player's own rank, honor, challenge count and fight power, refilled
        /// by RefreshPlayerData.
        /// </summary>
        [SerializeField]
        private InfoElement mInfoElement = null;
        [SerializeField]
        private UIListView mListView = null;

        /// <summary>
        /// Window stored by ShowElement and passed to every head slot and row for image loading; it
        /// is null until ShowElement has run.
        /// </summary>
        private UIWindow mWin = null;
        // 玩家可以挑战的对手列表
        private List<OfflinePvpRankData> mOpponentList = new List<OfflinePvpRankData>();
        /// <summary>
        /// requestList is set true when cached opponents were found and shown, and false when none
        /// were cached; requestRank is cleared by RequestRankData.
        /// </summary>
        [HideInInspector]
        public bool requestList = true;
        [HideInInspector]
        public bool requestRank = true;

        /// <summary>
        /// Only clears requestRank and always returns true, which in turn makes OnRequestData
        /// always return true.
        /// </summary>
        public bool RequestRankData()
        {
            requestRank = false;
            return true;
        }

        /// <summary>
        /// Pair with ShutDownListView; adding the handler twice would make the list view call it
        /// twice per row.
        /// </summary>
        public void InitializeListView()
        {
            mListView.dataBinder += OnListViewDataBinder;
        }

        public void ShutDownListView()
        {
            mListView.dataBinder -= OnListViewDataBinder;
        }

        /// <summary>
        /// When the cached match list has at least one entry, the list view is filled at once and
        /// false is returned. A null or empty list returns true and clears requestList, marking
        /// opponents as still to be fetched.
        /// </summary>
        public bool RequestListData()
        {
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayer.OfflinePvpComponent.GetMatchs() != null && localPlayer.OfflinePvpComponent.GetMatchs().Count > 0)
            {
                RefreshListView(localPlayer.OfflinePvpComponent.GetMatchs());
                requestList = true;
                return false;
            }
            else
            {
                requestList = false;
                return true;
            }
        }

        /// <summary>
        /// Stores a reference to the given list, not a copy, so later changes to it appear on the
        /// next row bind. A null list is ignored and the previous rows stay. After the list view is
        /// refreshed with the list's count, the guide manager is told the arena data is ready.
        /// </summary>
        public void RefreshListView(List<OfflinePvpRankData> list)
        {
            if (list == null)
            {
                return;
            }

            mOpponentList = list;
            mListView.Refresh(0, mOpponentList.Count);
            
            //竟技场加载完毕，通知指引
            GuideManager.Instance.OnOffLinepvpDataCompltet();
        }

        /// <summary>
        /// Called by the list view for each row object, with index choosing the opponent. An index
        /// at or past the end of the list leaves the row unfilled, and true is returned in both
        /// cases.
        /// </summary>
        private bool OnListViewDataBinder(UIListView sender, GameObject go, int index)
        {
            ArenaListItemTemplete script = go.GetComponent<ArenaListItemTemplete>();
            if (index < mOpponentList.Count)
            {
                script.FillData(mWin, mOpponentList[index]);
            }
            else
            {
                return true;
            }
            return true;

        }

        /// <summary>
        /// Only raises the request event; the list itself is not changed here.
        /// </summary>
        private void OnRefreshBtnClicked(UIEventDispatcher sender)
        {
            // 重新请求一次
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.REQUEST_OFFLINE_PVP_LIST_DATA);
        }

        private void OnRuleBtnClicked(UIEventDispatcher sender)
        {
            UIManager.Show<OfflinePvpRuleWindow>();
        }

        private void OnExchangeClicked(UIEventDispatcher sender)
        {
            UIManager.Show<PvpShopWindow>();
        }

        /// <summary>
        /// Rows receive mWin when they are bound, so this must run before the list binds rows for
        /// their images to load through this window.
        /// </summary>
        public void ShowElement(UIWindow win)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            mWin = win;
            RefreshPlayerData();
        }

        /// <summary>
        /// Both calls are made before the results are combined, so RequestListData always runs and
        /// can refresh the list even though RequestRankData already returns true.
        /// </summary>
        public bool OnRequestData()
        {
            bool res1 = RequestListData();
            bool res2 = RequestRankData();

            if (res2 || res1)
            {
                return true;
            }
            return false;
        }

        public void HideElement()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Slots are filled by rank key, not by position in data, and the scan stops once ranks 1,
        /// 2 and 3 have all been seen. A slot whose rank never appears gets null and shows the
        /// default head and text. Example: entries with keys 3, 1 and 7 fill slots one and three,
        /// and slot two falls back to the default. A repeated key seen before the scan stops
        /// overwrites the earlier fill.
        /// </summary>
        public void RefreshTopThreeData(List<RankInfo> data)
        {
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            bool hasOne = false;
            bool hasTwo = false;
            bool hasThree = false;
            for (int i = 0; i < data.Count; ++i)
            {
                if (data[i].rank_keys_ == 1)
                {
                    hasOne = true;
                    mHeadsElement.FillOneData(mWin, data[i]);
                }
                else if (data[i].rank_keys_ == 2)
                {
                    hasTwo = true;
                    mHeadsElement.FillTwoData(mWin, data[i]);
                }
                else if (data[i].rank_keys_ == 3)
                {
                    hasThree = true;
                    mHeadsElement.FillThreeData(mWin, data[i]);
                }
                if (hasOne && hasTwo && hasThree)
                {
                    break;
                }
            }

            if (!hasOne)
            {
                mHeadsElement.FillOneData(mWin, null);
            }
            if (!hasTwo)
            {
                mHeadsElement.FillTwoData(mWin, null);
            }
            if (!hasThree)
            {
                mHeadsElement.FillThreeData(mWin, null);
            }
        }

        public void RefreshPlayerData()
        {
            mInfoElement.FillData();
        }

        /// <summary>
        /// The dirty flag is read but not cleared here, so the panel is refilled on every update
        /// while the flag stays set.
        /// </summary>
        public void OnLogicUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr.OfflinePvpEenterCountDirty)
            {
                RefreshPlayerData();
            }
        }

        /// <summary>
        /// Returns the row object at the last opponent's index, or null when the list view gives no
        /// object for that index.
        /// </summary>
        public Transform GetGuideElement()
        {
            GameObject item = mListView.GetItem(mOpponentList.Count - 1);
            if (item == null)
            {
                return null;
            }
            return item.transform;
        }

        /// <summary>
        /// Hooks the row binder; OnElementShutDown removes it again.
        /// </summary>
        public void OnElementInitialized()
        {
            InitializeListView();
        }

        public void OnElementShutDown()
        {
            ShutDownListView();
        }

        /// <summary>
        /// One head slot, holding a texture and a name label that are filled from a RankInfo, or
        /// from defaults when it is null.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class HeadElement
        {
            [SerializeField]
            private UITexture headTexture = null;
            [SerializeField]
            private UILabel nameLabel = null;

            /// <summary>
            /// With a non-null info, the head is loaded only when there is at least one fight
            /// servant, using the first servant's class. Otherwise the texture keeps its last
            /// image, while the name is set in both cases. Every RequestLoad is followed by
            /// BeginLoad on the same window.
            /// </summary>
            public void FillData(UIWindow win, RankInfo info)
            {
                if (info != null)
                {
                    // 头像
                    if (info.fight_servants_ != null && info.fight_servants_.Count > 0)
                    {
                        string path = GetServantHeadPath(info.fight_servants_[0].class_id_);
                        win.RequestLoad(path, headTexture);
                        win.BeginLoad();
                    }
                    // 名字
                    nameLabel.text = info.player_.name_;
                }
                else
                {
                    // 默认头像
                    win.RequestLoad("Textures/UI/Icon/UI_ItemIcon_HeadBlack.png", headTexture);
                    win.BeginLoad();

                    // 默认文字
                    nameLabel.text = Localization.Get("Pvp_Rank_Null_Data_Text");
                }
            }

            /// <summary>
            /// Looks up the servant's attribute config, then the head resource entry for its
            /// portrait id, and puts the head texture folder in front. When no attribute config
            /// exists, the empty string is returned.
            /// </summary>
            private string GetServantHeadPath(short classId)
            {
                string path = string.Empty;

                ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(classId);
                if (attrCfg != null)
                {
                    string prefix = HeadResCfgHelper.Instance.Get(attrCfg.portrait_id_);
                    path = "Textures/UI/Head/" + prefix;
                }
                return path;
            }
        }

        /// <summary>
        /// Holds the three slots in rank order and forwards each fill call to its slot.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class HeadsElement
        {
            [SerializeField]
            private HeadElement mOne = null;
            [SerializeField]
            private HeadElement mTwo = null;
            [SerializeField]
            private HeadElement mThree = null;

            public void FillOneData(UIWindow win, RankInfo info)
            {
                mOne.FillData(win, info);
            }

            public void FillTwoData(UIWindow win, RankInfo info)
            {
                mTwo.FillData(win, info);
            }

            public void FillThreeData(UIWindow win, RankInfo info)
            {
                mThree.FillData(win, info);
            }
        }

        /// <summary>
        /// Every value is read again from the local player and the configs on each FillData, so
        /// nothing is cached between calls.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class InfoElement
        {
            [SerializeField]
            private UILabel rankLabe = null;
            [SerializeField]
            private UILabel fcLabel = null;
            [SerializeField]
            private UILabel honorLabel = null;
            [SerializeField]
            private UILabel countLabel = null;

            /// <summary>
            /// Ranks above this value show the no-rank text instead of a number; the field is
            /// serialized, so an inspector value replaces 10000.
            /// </summary>
            [SerializeField]
            private int minRank = 10000;

            // 填充数据
            public void FillData()
            {
                // Returns without touching the labels if there is no local player or no full
                // player data.
                LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                if (localPlayer == null)
                {
                    return;
                }
                // 玩家信息
                FullPlayerInfo playerInfo = localPlayer.FullPlayerData;
                if (playerInfo == null)
                {
                    return;
                }
                // 排名
                if (playerInfo.offline_pvp_.rank_ > minRank)
                {
                    // With minRank at 10000, rank 10001 shows this text, while 10000 itself is
                    // still shown as a number.
                    rankLabe.text = "暂无排名";
                }
                else
                {
                    rankLabe.text = playerInfo.offline_pvp_.rank_.ToString();
                }
                // 竞技场荣誉
                int cnt = localPlayer.GetItemCount(PvpDataCfgHelper.Instance.reward_item_classid_);
                honorLabel.text = cnt.ToString();
                // 可挑战次数
                int total = OfflinePvPCfgDataHelper.Instance.misc_data_.daily_enter_count_;
                // The count is red when no challenges remain and white otherwise, and [-] closes
                // the colour after the text. Example: 3 left of a daily 5 gives [ffffff]3/5[-].
                if (playerInfo.offline_pvp_.enter_count_ == 0)
                {
                    countLabel.text = "[ff0000]";
                }
                else
                {
                    countLabel.text = "[ffffff]";
                }
                countLabel.text += playerInfo.offline_pvp_.enter_count_ + "/" + total + "[-]";

                // 编组战斗力
                CalcFunctionHelper.Instance.CalcTotalAssistData(localPlayer.FullPlayerData.servant_bag_data_.items_, localPlayer.TotalAssistAttrs);
                // CalcTotalAssistData must run first, because it fills TotalAssistAttrs from the
                // servant bag items that GetPlayerFightPoint then reads.
                int fc = CalcFunctionHelper.Instance.GetPlayerFightPoint(localPlayer.FullPlayerData, localPlayer.TotalAssistAttrs);
                fcLabel.text = fc.ToString();
            }
        }
    }

    /// <summary>
    /// 竞技场列表Item模版
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/ArenaListItemTemplete")]
    public sealed class ArenaListItemTemplete : UIListViewItem
    {
        [SerializeField]
        private UILabel mName = null;
        [SerializeField]
        private UILabel mLevel = null;
        [SerializeField]
        private UILabel mRanking = null;
        [SerializeField]
        private UILabel mFightingCapacity = null;
        [SerializeField]
        private UILabel mTitle = null;
        [SerializeField]
        private UIButtonControl mBtn = null;
        [SerializeField]
        private UIButtonControl mBtn2 = null;

        /// <summary>
        /// mCurData is the opponent last passed to FillData, which the fight button reuses.
        /// mHeadCell is set only when the head duplicator reports its objects.
        /// </summary>
        private OfflinePvpRankData mCurData = null;
        private UIGridItem mHeadCell = null;

        public void FillData(UIWindow win, OfflinePvpRankData data)
        {
            mCurData = data;

            // The head cell is updated only when the opponent has a fight servant, so a reused row
            // whose new opponent has none keeps its previous head.
            if (mCurData.servants_.fight_servants_ != null && mCurData.servants_.fight_servants_.Count > 0)
            {
                mHeadCell.SetWindow(win);
                mHeadCell.ShowServantInfo(mCurData.servants_.fight_servants_[0], 0);
            }
  
            // The name, level, rank and fight power labels are each checked for null, so any of
            // them may be left unassigned in the prefab.
            if (mName != null)
            {
                mName.text = mCurData.player_name_;
            }
            if (mRanking != null)
            {
                mRanking.text = mCurData.rank_.ToString();
            }

            // Exactly one of the two buttons is shown, and each is toggled only when its state
            // differs. Example: with a local rank of 5 and this opponent at 8, mBtn is hidden and
            // mBtn2 shown. With a local rank of 8 or 12, mBtn is shown.
            if (DataProvider.LocalFullPlayerData.offline_pvp_.rank_ < mCurData.rank_)
            {
                if (mBtn.gameObject.activeSelf)
                {
                    mBtn.gameObject.SetActive(false);
                }
                if (!mBtn2.gameObject.activeSelf)
                {
                    mBtn2.gameObject.SetActive(true);
                }
            }
            else
            {
                if (!mBtn.gameObject.activeSelf)
                {
                    mBtn.gameObject.SetActive(true);
                }
                if (mBtn2.gameObject.activeSelf)
                {
                    mBtn2.gameObject.SetActive(false);
                }
            }

            // For a player id of -1, level and fight power come from the first fight servant and
            // from GetAIFightPoint over the servants, not from the entry's own fields. With no
            // fight servants, those labels keep their previous text.
            if (mCurData.player_id_ == -1)
            {
                if (mCurData.servants_.fight_servants_ != null && mCurData.servants_.fight_servants_.Count > 0)
                {
                    if (mLevel != null)
                    {
                        mLevel.text = "Lv." + mCurData.servants_.fight_servants_[0].level_.ToString();
                    }
                    if (mFightingCapacity != null)
                    {
                        mFightingCapacity.text = Localization.Get("FightPower") + "：" + CalcFunctionHelper.Instance.GetAIFightPoint(mCurData.servants_);
                    }
                }
            }
            else
            {
                if (mLevel != null)
                {
                    mLevel.text = "Lv." + mCurData.level_.ToString();
                }
                if (mFightingCapacity != null)
                {
                    mFightingCapacity.text = Localization.Get("FightPower") + "：" + mCurData.fight_point_.ToString();
                }
            }
            mTitle.text = OfflinePvPCfgDataHelper.Instance.GetRankTitle(mCurData.rank_);
        }

        /// <summary>
        /// Builds assist attributes from the assist servants into a new buffer, then sums each
        /// fight servant's fight point against them. Returns "0" when there are no fight servants.
        /// </summary>
        private string GetAIFightPoint(FightServant fightServant)
        {
            FightPointCalcData totalAssistAttrs = new FightPointCalcData();
            CalcFunctionHelper.Instance.CalcTotalAssistData(fightServant.assist_servants_, totalAssistAttrs);
            int point = 0;
            if (fightServant != null && fightServant.fight_servants_ != null && fightServant.fight_servants_.Count > 0)
            {
                for (int i = 0; i < fightServant.fight_servants_.Count; i++)
                {
                    point += CalcFunctionHelper.Instance.GetServantFightPoint(fightServant.fight_servants_[i], totalAssistAttrs);
                }
            }
            return point.ToString();
        }

        /// <summary>
        /// Same lookup as the head slot: the head texture folder plus the portrait prefix, or empty
        /// when the class has no attribute config.
        /// </summary>
        private string GetServantHeadPath(short classId)
        {
            string path = string.Empty;

            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(classId);
            if (attrCfg != null)
            {
                string prefix = HeadResCfgHelper.Instance.Get(attrCfg.portrait_id_);
                path = "Textures/UI/Head/" + prefix;
            }
            return path;
        }

        /// <summary>
        /// Keeps the grid item of the first duplicated object as the head cell; an empty array
        /// leaves the current head cell in place.
        /// </summary>
        private void OnHeadCellDuplicatorComplete(GameObject[] gos)
        {
            if (gos.Length <= 0)
            {
                return;
            }

            mHeadCell = gos[0].GetComponent<UIGridItem>();
        }

        /// <summary>
        /// With no challenges left, OfflinePvpUseCountPopUpWindow opens if the player holds at
        /// least one recovery item, and OfflinePvpBuyCountPopUpWindow opens otherwise. With
        /// challenges left, the enter-room event is raised carrying this row's opponent.
        /// </summary>
        private void OnFightBtnClick(UIEventDispatcher sender)
        {
            if (mCurData == null)
            {
                return;
            }
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo playerInfo = localPlayer.FullPlayerData;

            if (playerInfo.offline_pvp_.enter_count_ == 0)
            {
                int cnt = localPlayer.GetItemCount(OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_);
                if (cnt > 0)
                {
                    UIManager.Show<OfflinePvpUseCountPopUpWindow>();
                }
                else
                {
                    UIManager.Show<OfflinePvpBuyCountPopUpWindow>();
                }
            }
            else
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.PLAYER_REQUEST_PVP_ENTER_ROOM, mCurData);
            }
        }
    }

    /// <summary>
    /// 竞技场规则窗口
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/OfflinePvpRuleWindow")]
    public class OfflinePvpRuleWindow : UIWindow
    {
        [SerializeField]
        private UIScrollView mScrollView = null;

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

        /// <summary>
        /// Sets the scroll view's drag amount to 0,0 before the base pre-show, so each opening
        /// starts from the same scroll position; a missing scroll view is skipped.
        /// </summary>
        protected override void OnPreShow()
        {
            if (mScrollView != null)
            {
                mScrollView.SetDragAmount(0, 0, false);
            }

            base.OnPreShow();
        }
    }
}
