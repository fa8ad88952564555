/*
 * Shows the result of an offline PvP fight. OnRefresh reads a two-element request array: element 0
 * is a SceneMissionReward that picks the win or lose panel, and element 1 is an OfflinePvpRankData
 * for the two head portraits. On a win, the rank change comes from the reward's gold_ (old rank)
 * and silver_ (new rank) fields. Each portrait path is built from the servant class config and
 * loaded with RequestLoad and BeginLoad. The enter button raises LEAVE_ROOM.
 */
using UnityEngine;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Controls;
using GameObj.Configs;
using UserInterface.Data;

namespace UserInterface.Windows
{
    /// <summary>
    /// 离线pvp结果界面
    /// </summary>
	[AddComponentMenu("SylaNo/UIWindows/OfflinePvpResultsWindow")]
    public sealed class OfflinePvpResultsWindow : UIWindow
    {
        [SerializeField]
        private GameObject mWin = null;
        [SerializeField]
        private UILabel mLabel1 = null;
        [SerializeField]
        private UILabel mLabel2 = null;
        [SerializeField]
        private UILabel mLabel3 = null;
        [SerializeField]
        private GameObject mLost = null;
        [SerializeField]
        private UITexture mPlayerHead = null;
        [SerializeField]
        private UITexture mOpponentHead = null;

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override void OnRefresh()
        {
            // At least two elements are needed; an array with only one element fills nothing and
            // just refreshes the base.
            if (requestDataArray != null && requestDataArray.Length > 1)
            {
                SceneMissionReward m = requestDataArray[0] as SceneMissionReward;
                if (requestData != null)
                {
                    FillResultData(m);
                }
                // The as cast yields null when element 1 has another type, and the portraits are
                // then left untouched.
                OfflinePvpRankData data = requestDataArray[1] as OfflinePvpRankData;
                if (null != data)
                {
                    FillHeadData(data);
                }
            }

            base.OnRefresh();
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();
        }

        #region private fucntions

        private void FillResultData(SceneMissionReward data)
        {
            if (data.is_passed_)
            {
                ShowWin(data);
            }
            else
            {
                ShowLost();
            }
        }

        /// <summary>
        /// Each SetActive call is made only when the state differs, so repeated refreshes do not
        /// toggle objects needlessly.
        /// </summary>
        private void ShowWin(SceneMissionReward data)
        {
            if (mLost.activeSelf)
            {
                mLost.SetActive(false);
            }
            if (!mWin.activeSelf)
            {
                mWin.SetActive(true);
            }
            // With no rewards, the win panel is shown but the labels keep whatever text they held
            // before.
            if (null == data.rewards_)
            {
                return;
            }
            // silver_ is the new rank and gold_ the old one; a silver_ of 0 is shown as "no
            // change".
            if (0 == data.rewards_.silver_)
            {
                mLabel1.text = "当前排名无变化";
                mLabel2.text = "";
            }
            else
            {
                // Example: gold_ 15 and silver_ 10 give ranking 5, the second label reads "15 ->
                // 10", and the rank title is looked up for 10.
                int ranking = data.rewards_.gold_ - data.rewards_.silver_;
                string str = Localization.Get("PvP_Rank_Up_Text");
                // The localized text carries a {0} placeholder, which is replaced by the number of
                // places gained.
                mLabel1.text = str.Replace("{0}", ranking.ToString());
                mLabel2.text = data.rewards_.gold_.ToString() + " -> " + data.rewards_.silver_.ToString();
            }
            // The title is looked up by silver_ even in the no-change case, where silver_ is 0.
            mLabel3.text = OfflinePvPCfgDataHelper.Instance.GetRankTitle(data.rewards_.silver_);
        }

        private void ShowLost()
        {
            if (mWin.activeSelf)
            {
                mWin.SetActive(false);
            }
            if (!mLost.activeSelf)
            {
                mLost.SetActive(true);
            }
        }

        private void FillHeadData(OfflinePvpRankData data)
        {
            FillLocalPlayerHead();
            FillOpponentHead(data);
        }

        private void FillLocalPlayerHead()
        {
            // The local player's head shows the servant class stored under (sbyte)0 in the fight
            // servant collection; an empty or null collection leaves the head unchanged.
            GameObj.LocalPlayer p = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (p.FullPlayerData.servant_bag_data_.fight_servant_guid_ != null
                && p.FullPlayerData.servant_bag_data_.fight_servant_guid_.Count > 0)
            {
                short classId = p.FullPlayerData.servant_bag_data_.fight_servant_guid_[(sbyte)0].class_id_;
                string path = GetServantHeadPath(classId);
                if (null != mPlayerHead)
                {
                    this.RequestLoad(path, mPlayerHead);
                }
                // BeginLoad runs even when mPlayerHead is unset and nothing was queued.
                this.BeginLoad();
            }
        }

        private void FillOpponentHead(OfflinePvpRankData data)
        {
            if (data.servants_.fight_servants_ != null && data.servants_.fight_servants_.Count > 0)
            {
                // The opponent's head uses the first fight servant in the rank data, in the same
                // way as the local player's head.
                short classId = data.servants_.fight_servants_[0].class_id_;
                string path = GetServantHeadPath(classId);
                if (null != mOpponentHead)
                {
                    this.RequestLoad(path, mOpponentHead);
                }
                this.BeginLoad();
            }
        }

        /// <summary>
        /// Maps a servant class to its portrait through ServantCfgHelper and then HeadResCfgHelper.
        /// An unknown class returns an empty path.
        /// </summary>
        private string GetServantHeadPath(short classId)
        {
            string headPath = string.Empty;
            ServantAttrCfg o = ServantCfgHelper.Instance.GetAttrCfg(classId);
            if (null != o)
            {
                string headName = HeadResCfgHelper.Instance.Get(o.portrait_id_);
                headPath = "Textures/UI/Head/" + headName;
            }
            return headPath;
        }

        #endregion

        #region UI响应事件
        
        /// <summary>
        /// The line-up button handler has an empty body.
        /// </summary>
        private void OnLineUpClicked(UIEventDispatcher sender)
        {           
        }

        private void OnEnterClicked(UIEventDispatcher sender)
        {
            // The enter button only raises LEAVE_ROOM; this window does not hide itself.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
        }

        #endregion

    }
}
