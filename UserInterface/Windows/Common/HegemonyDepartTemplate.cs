using System;
using GameObj;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 出征: the match part of the hegemony window. Match looks for an opponent, confirm attacks
    /// the camp of the one found, cancel gives it up (with auto-search on, the cancel searches
    /// again); the clock shows how long the player's protection lasts.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/HegemonyDepartTemplate")]
    public class HegemonyDepartTemplate : UIDataSource
    {
        /// <summary>
        /// Where the match stands; the window resets it on each showing.
        /// </summary>
        public static DEPART_STATUS curStatus = DEPART_STATUS.MATCH_BEFORE;

        /// <summary>
        /// Search again after a cancel.
        /// </summary>
        public static bool isAutoSearch = false;

        /// <summary>
        /// The opponent found, and its fight point as shown.
        /// </summary>
        public HegemonyFullData hegemonyFullData = null;
        public int opponentPoint = 0;

        public UILabel statusLabel = null;
        public UILabel opponentName = null;
        public UILabel opponentPointLabel = null;
        public UILabel clockLabel = null;
        public UILabel autoSearchLabel = null;
        public GameObject matchBtn = null;
        public GameObject confirmBtn = null;
        public GameObject cancelBtn = null;

        public void Init()
        {
        }

        public void Show(bool flag)
        {
            if (this.gameObject.activeSelf != flag)
            {
                this.gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Shows the status with the opponent held.
        /// </summary>
        public void Flush()
        {
            Flush(hegemonyFullData);
        }

        /// <summary>
        /// Shows the status and, once a match found it, the opponent.
        /// </summary>
        public void Flush(HegemonyFullData data)
        {
            hegemonyFullData = data;
            bool found = data != null && curStatus != DEPART_STATUS.MATCH_BEFORE;
            if (statusLabel != null)
            {
                statusLabel.text = curStatus == DEPART_STATUS.MATCH_BEFORE ? "准备出征" : (curStatus == DEPART_STATUS.MATCH_PROCESS ? "匹配中" : "已找到对手");
            }
            if (opponentName != null)
            {
                opponentName.text = found ? data.player_name_ : string.Empty;
            }
            if (opponentPointLabel != null)
            {
                opponentPointLabel.text = found ? opponentPoint.ToString() : string.Empty;
            }
            if (autoSearchLabel != null)
            {
                autoSearchLabel.text = isAutoSearch ? "自动搜索:开" : "自动搜索:关";
            }
            if (matchBtn != null)
            {
                matchBtn.SetActive(!found);
            }
            if (confirmBtn != null)
            {
                confirmBtn.SetActive(found);
            }
            if (cancelBtn != null)
            {
                cancelBtn.SetActive(found);
            }
            UpdateClock();
        }

        /// <summary>
        /// The protection left (protect_time_, in seconds since 1970), as h:mm:ss; empty when over.
        /// </summary>
        public void UpdateClock()
        {
            if (clockLabel == null)
            {
                return;
            }
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player == null)
            {
                return;
            }
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            long left = player.GetHegemonyComponent().hegemony_data.protect_time_ - now;
            clockLabel.text = left > 0 ? string.Format("{0}:{1:D2}:{2:D2}", left / 3600, left / 60 % 60, left % 60) : string.Empty;
        }

        public void OnMatch(UIEventDispatcher sender)
        {
            if (curStatus != DEPART_STATUS.MATCH_BEFORE)
            {
                return;
            }
            curStatus = DEPART_STATUS.MATCH_PROCESS;
            Flush();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_MATCH);
        }

        private void OnConfirm(UIEventDispatcher sender)
        {
            if (hegemonyFullData == null || curStatus != DEPART_STATUS.MATCH_AFTER)
            {
                return;
            }
            // The attack goes at the opponent's camp.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_MATCH_CONFIRM, (sbyte)HegemonyBuildingType.SHUAIYIN);
        }

        private void OnCancel(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_CANCEL);
        }

        private void OnAutoSearch(UIEventDispatcher sender)
        {
            isAutoSearch = !isAutoSearch;
            Flush(hegemonyFullData);
        }
    }
}
