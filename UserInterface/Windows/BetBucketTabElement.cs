/*
 * Runs a queue tab with two buttons, one paid in gold and one in silver, showing each fee, the
 * player's PvP points and, while queued, a match timer counted in seconds. The queue state is kept
 * in static fields, so it outlives any single instance and can be set from other code. Setting
 * isUpdate makes the next OnLogicUpdate redraw the buttons from curType. When idle, a press checks
 * funds and opens a popup to enter that queue; while queued, it opens a popup to leave.
 */
using UserInterface.Basis;
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows.Window;
using System.Collections.Generic;
using UserInterface.Data;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/BetBucketTabElement")]
    public sealed class BetBucketTabElement : UIDataSource
    {
        public GameObject rightButton = null;
        public GameObject leftButton = null;
        public UILabel curRankNum = null;
        public UILabel curRankPoint = null;
        [SerializeField]
        private GameObject buttonContainer = null;
        /// <summary>
        /// Filled once from buttonContainer's children, inactive ones included. Index 0 is used as
        /// the gold queue and index 1 as the silver queue, so at least two items must be present.
        /// </summary>
        private List<PvpButtonItem> btnList = new List<PvpButtonItem>();
        /// <summary>
        /// isClockStart gates the per-second tick in OnLogicUpdate, and secondAccumulator collects
        /// frame time toward the next second.
        /// </summary>
        private bool isClockStart = false;
        private float secondAccumulator = 0;

        /// <summary>
        /// Current queue type; FlushAllData and the tick read it to choose which button shows the
        /// matching state.
        /// </summary>
        public static PVPTYPE curType = PVPTYPE.IDLE;
        public static PVP_STATUS curStatus = PVP_STATUS.IDLE;

        /// <summary>
        /// Seconds spent matching, advanced by one per tick; StartClock does not reset it, so the
        /// timer resumes from its current value.
        /// </summary>
        public static int pvpTime = 0;
        /// <summary>
        /// Redraw request, consumed and cleared by OnLogicUpdate.
        /// </summary>
        public static bool isUpdate = false;
        public static PVP_PRESS_TYPE lastPressType = PVP_PRESS_TYPE.PRESS_GOLD1;
        public void ShowElement()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            FlushAllData();
        }

        public void HideElement()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }

        }

        public void OnElementInitialized()
        {
            PvpButtonItem[] items = buttonContainer.GetComponentsInChildren<PvpButtonItem>(true);
            btnList.AddRange(items);
        }

        public void OnElementShutDown()
        {

        }

        /// <summary>
        /// The accumulator is reset to zero instead of reduced by one, so the excess is dropped: a
        /// frame that brings it to 1.3 counts one second and the next second starts from 0. Each
        /// tick rewrites only the active button's timer text. GOLD2 and SLIDER2 change nothing, and
        /// any other type shows an error tip.
        /// </summary>
        public void OnLogicUpdate()
        {
            if (isClockStart == true)
            {
                secondAccumulator += Time.deltaTime;
                if (secondAccumulator >= 1)
                {
                    secondAccumulator = 0;
                    pvpTime += 1;
                    if (curType == PVPTYPE.GOLD1)
                    {
                        btnList[0].match_timeLeft.text = "取 消(匹配时间: " + ConvertTimeFormatCustom(pvpTime) + ")";
                    }
                    else if (curType == PVPTYPE.GOLD2)
                    {

                    }
                    else if (curType == PVPTYPE.SLIDER1)
                    {
                        btnList[1].match_timeLeft.text = "取 消(匹配时间: " + ConvertTimeFormatCustom(pvpTime) + ")";
                    }
                    else if (curType == PVPTYPE.SLIDER2)
                    {

                    }
                    else
                    {
                        FlyTipsWindow.PushFlyTips("PVP数据错误");
                    }
                }
            }

            // The redraw runs after the tick, and isUpdate is cleared only after FlushAllData
            // returns.
            if (isUpdate == true)
            {
                FlushAllData();
                isUpdate = false;
            }
        }

        /// <summary>
        /// Fee labels read the config entry at each PVPTYPE's index. The clock is stopped first and
        /// restarted only for GOLD1 and SLIDER1, so it runs only while one of those queues is
        /// active. The active button shows its match state in white, and the other shows idle in
        /// gray. GOLD2 and SLIDER2 leave the buttons as they were, with the clock stopped.
        /// </summary>
        private void FlushAllData()
        {
            btnList[0].idle_enterMoney.text = GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.GOLD1].cost_.ToString();
            btnList[1].idle_enterMoney.text = GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.SLIDER1].cost_.ToString();

            curRankPoint.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.pvp_point_.ToString();
            CloseClock();
            if (curType == PVPTYPE.IDLE)
            {
                for (int i = 0; i < btnList.Count; i++)
                {
                    btnList[i].btnColor.color = Color.white;
                    btnList[i].match_timeLeft.text = "00:00";
                    btnList[i]._idleStatus.SetActive(true);
                    btnList[i]._matchStatus.SetActive(false);
                }
            }
            else if (curType == PVPTYPE.GOLD1)
            {
                btnList[0]._idleStatus.SetActive(false);
                btnList[0]._matchStatus.SetActive(true);

                btnList[1]._idleStatus.SetActive(true);
                btnList[1]._matchStatus.SetActive(false);

                btnList[0].btnColor.color = Color.white;
                btnList[1].btnColor.color = Color.gray;

                btnList[0].match_timeLeft.text = ConvertTimeFormatCustom(pvpTime).ToString();
                btnList[1].match_timeLeft.text = "00:00";

                StartClock(pvpTime);
            }
            else if (curType == PVPTYPE.GOLD2)
            {

            }
            else if (curType == PVPTYPE.SLIDER1)
            {
                btnList[0]._idleStatus.SetActive(true);
                btnList[0]._matchStatus.SetActive(false);

                btnList[1]._idleStatus.SetActive(false);
                btnList[1]._matchStatus.SetActive(true);

                btnList[0].btnColor.color = Color.gray;
                btnList[1].btnColor.color = Color.white;

                btnList[0].match_timeLeft.text = "00:00";
                btnList[1].match_timeLeft.text = ConvertTimeFormatCustom(pvpTime).ToString();

                StartClock(pvpTime);
            }
            else if (curType == PVPTYPE.SLIDER2)
            {

            }
        }

        /// <summary>
        /// Formats seconds as zero-padded minutes and seconds, and zero or negative input gives
        /// 00:00. Example: 75 gives 01:15 and 600 gives 10:00. Minutes are not capped, so 6000
        /// gives 100:00.
        /// </summary>
        private string ConvertTimeFormatCustom(int t)
        {
            if (t <= 0)
            {
                return "00:00";
            }
            string strTime = "";

            int minute = t / 60;
            if (minute < 10)
            {
                strTime += ("0" + minute.ToString());
            }
            else
            {
                strTime += minute.ToString();
            }

            strTime += ":";

            int second = t % 60;
            if (second < 10)
            {
                strTime += ("0" + second.ToString());
            }
            else
            {
                strTime += second.ToString();
            }

            return strTime;
        }

        /// <summary>
        /// Types 0 and 1 compare gold with the GOLD1 and GOLD2 fees, and types 2 and 3 compare
        /// silver with the SLIDER1 and SLIDER2 fees. A shortfall shows a tip and returns false. Any
        /// other type shows a config tip but still returns true.
        /// </summary>
        private bool isMoneyPass(int type)
        {
            if (type == 0)
            {
                long g = DataProvider.LocalFullPlayerData.gold_money_;
                if (g < GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.GOLD1].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够元宝");
                    return false;
                }
            }
            else if (type == 1)
            {
                long g = DataProvider.LocalFullPlayerData.gold_money_;
                if (g < GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.GOLD2].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够元宝");
                    return false;
                }
            }
            else if (type == 2)
            {
                long g = DataProvider.LocalFullPlayerData.silver_money_;
                if (g < GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.SLIDER1].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够银币");
                    return false;
                }
            }
            else if (type == 3)
            {
                long g = DataProvider.LocalFullPlayerData.silver_money_;
                if (g < GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.SLIDER2].cost_)
                {
                    FlyTipsWindow.PushFlyTips("没有足够银币");
                    return false;
                }
            }
            else
            {
                FlyTipsWindow.PushFlyTips("配置错误");
            }
            return true;
        }
        /// <summary>
        /// The time argument is not read; the display continues from the static pvpTime.
        /// </summary>
        private void StartClock(int time)
        {
            isClockStart = true;
        }
        private void CloseClock()
        {
            isClockStart = false;
        }

        #region ButtonAction
        private void OnPressGold1(UIEventDispatcher sender)
        {
            // The money check runs only while idle, so leaving the queue does not require the
            // player to still afford the fee.
            if (curType != PVPTYPE.IDLE || isMoneyPass(0))
            {
                // The press is recorded before the branch, so it is stored even when the result is
                // only the invalid-operation tip.
                lastPressType = PVP_PRESS_TYPE.PRESS_GOLD1;
                if (curType == PVPTYPE.IDLE)
                {
                    UIManager.Show<PvpPopUpWindow>(PRESSTYPE.ENTER_GOLD1, GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.GOLD1].cost_);
                }
                else if (curType == PVPTYPE.GOLD1)
                {
                    UIManager.Show<PvpPopUpWindow>(PRESSTYPE.LEAVE_GOLD1, GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.GOLD1].cost_);
                }
                else
                {
                    FlyTipsWindow.PushFlyTips("操作无效");
                }
            }
        }
        private void OnPressGold2(UIEventDispatcher sender)
        {

        }
        /// <summary>
        /// Same flow as the gold button, using the silver fee check (type 2). Idle opens the enter
        /// popup, queued in SLIDER1 opens the leave popup, and queued in any other type only shows
        /// a tip.
        /// </summary>
        private void OnPressSlider1(UIEventDispatcher sender)
        {
            if (curType != PVPTYPE.IDLE || isMoneyPass(2))
            {
                lastPressType = PVP_PRESS_TYPE.PRESS_SILDER1;
                if (curType == PVPTYPE.IDLE)
                {
                    UIManager.Show<PvpPopUpWindow>(PRESSTYPE.ENTER_SLIDER1, GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.SLIDER1].cost_);
                }
                else if (curType == PVPTYPE.SLIDER1)
                {
                    UIManager.Show<PvpPopUpWindow>(PRESSTYPE.LEAVE_SLIDER1, GameObj.Configs.PvpDataCfgHelper.Instance.pvp_datas_[(int)PVPTYPE.SLIDER1].cost_);
                }
                else
                {
                    FlyTipsWindow.PushFlyTips("操作无效");
                }
            }
        }
        private void OnPressSlider2(UIEventDispatcher sender)
        {

        }
        private void OnOpenPvpShopWindow(UIEventDispatcher sender)
        {
            UIManager.Show<PvpShopWindow>();
        }
        private void OnOpenPvpRuleWindow(UIEventDispatcher sender)
        {
            UIManager.Show<PvpRuleWindow>();
        }
        private void OnOpenPvpRankList(UIEventDispatcher sender)
        {
        }
        private void OnOpenArenaRankList(UIEventDispatcher sender)
        {
            UIManager.Show<TotalRankWindow>(1);
        }

        
        #endregion
    }
}
