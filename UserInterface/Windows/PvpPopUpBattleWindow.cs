/*
 * Runs the confirm-or-cancel step after a PvP match is found. OnPreShow loads the countdown length
 * from PvpDataCfgHelper, shows both buttons and starts the timer; OnUpdate counts down once per
 * gathered second and raises MATCH_CANCEL when it reaches zero. OnRefresh reads both sides' totals
 * from requestDataArray to choose stronger, weaker or equal wording. It then uses the static
 * BetBucketTabElement.lastPressType to pick the gold or silver cost and splits that cost 80/20
 * between two labels. The button handlers raise MATCH_CONFIRM or MATCH_CANCEL through
 * UiEventsDispatcher.
 */
using UserInterface.Basis;
using UserInterface.Controls;
using UnityEngine;
using UserInterface.Events;
using GameObj.Configs;

namespace UserInterface.Windows
{
    /// <summary>
    /// 竞技擂台等待入场和匹配窗口
    /// </summary>
    [AddComponentMenu("ShadowFinger/UIWindows/PvpPopUpBattleWindow")]
   public  sealed class PvpPopUpBattleWindow : UIWindow
    {
        /// <summary>
        /// 我的人数
        /// </summary>
        public UILabel myBattlePoint = null;
        /// <summary>
        /// 对方人数
        /// </summary>
        public UILabel heBattlePoint = null;
        public UILabel enemy_status = null;
        public UILabel time_left = null;

        public GameObject buttonEnter = null;
        public GameObject buttonCancel = null;

        /// <summary>
        /// True while the countdown runs; it is cleared when the count reaches zero, so the
        /// automatic cancel event is raised a single time.
        /// </summary>
        bool isTimeGo = false;

        float tempTime = 0;

        /// <summary>
        /// Seconds left before the match is cancelled automatically.
        /// </summary>
        int curTime = 0;                      


        public UILabel costMoneyUp = null;
        public UILabel costMoneyDown = null;

        public GameObject costGold = null;
        public GameObject costSilver = null;

        /// <summary>
        /// Same mm:ss formatting as the floating window: 65 gives 01:05, and zero or less gives
        /// 00:00.
        /// </summary>
        private string ConvertTimeFormatCustom(int t)
        {
            if (t <= 0)
            {
                return "00:00";
            }

            string lefttime = "";
            //分数
            int minute = t / 60;

            if (minute < 10)
            {
                lefttime = lefttime + "0" + minute.ToString();
            }
            else
            {
                lefttime = lefttime + minute.ToString();
            }

            lefttime = lefttime + ":";

            //秒数
            int sec = (t) % 60;

            if (sec < 10)
            {
                lefttime = lefttime + "0" + sec.ToString();
            }
            else
            {
                lefttime = lefttime + sec.ToString();
            }

            return lefttime;
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override void OnPreShow()
        {
            /*匹配时间计算*/
            curTime = PvpDataCfgHelper.Instance.left_time;
            isTimeGo = true;
            buttonCancel.SetActive(true);
            buttonEnter.SetActive(true);
            base.OnPreShow();
        }

        protected override void OnShutdown()
        {           
            base.OnShutdown();
        }

        protected override void OnUpdate()
        {        
            if (isTimeGo)
            {                
                tempTime += Time.deltaTime;
                if (tempTime >= 1.0f)
                {                    
                    tempTime = 0;
                    // Example: with curTime at 1, this tick makes it 0, raises MATCH_CANCEL, stops
                    // the timer, and the label below shows (00:00).
                    curTime--;
                    if (curTime <= 0)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CANCEL);
                        isTimeGo = false;
                    }
                    time_left.text = "(" + (ConvertTimeFormatCustom(curTime)) + ")";
                }
            }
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

        private void init()
        {
           
        }

        protected override void OnPostShow()
        {
            
        }

        protected override void OnRefresh()
        {
            int mytotalnum = (int)requestDataArray[0];
            int othertotalnum = (int)requestDataArray[1];
            
            // Absolute gap between the two totals. For example, 500 against 700 gives 200; with a
            // battle_point_decline of 100 and our side lower, that picks point_stronger. A gap at
            // or below the threshold falls through to point_equal.
            int num = mytotalnum - othertotalnum;
            num = System.Math.Abs(num);

            if (num > PvpDataCfgHelper.Instance.battle_point_decline && mytotalnum < othertotalnum)
            {
                enemy_status.text = "您匹配到 [00ffff]" + PvpDataCfgHelper.Instance.point_stronger + "[-] 的对手!!!";
            }
            else if (num > PvpDataCfgHelper.Instance.battle_point_decline && mytotalnum > othertotalnum)
            {
                enemy_status.text = "您匹配到 [00ffff]" + PvpDataCfgHelper.Instance.point_weaker + "[-] 的对手!!!";
            }
            else
            {
                enemy_status.text = "您匹配到 [00ffff]" + PvpDataCfgHelper.Instance.point_equal + "[-] 的对手!!!";
            }

            long cost = 0;

            // Only the first gold and first silver press types set a cost. Any other type leaves
            // cost at 0 and leaves the gold and silver icons as they were.
            if (BetBucketTabElement.lastPressType == PVP_PRESS_TYPE.PRESS_GOLD1)
            {
                cost = PvpDataCfgHelper.Instance.pvp_datas_[1].cost_;
                costGold.SetActive(true);
                costSilver.SetActive(false);
            }
            else if (BetBucketTabElement.lastPressType == PVP_PRESS_TYPE.PRESS_SILDER1)
            {
                cost = PvpDataCfgHelper.Instance.pvp_datas_[3].cost_;
                costGold.SetActive(false);
                costSilver.SetActive(true);
            }
            // A cost of 1000 shows 800 on the down label and 200 on the up label; PvpPopUpWindow
            // uses the same 80/20 split.
            double modCostDown = cost *0.8;
            double modCostUp = cost * 0.2;
                        
            costMoneyDown.text = modCostDown.ToString();
            costMoneyUp.text = modCostUp.ToString();

            base.OnRefresh();
        }

        /// <summary>
        /// 确认按钮事件
        /// </summary>
        private void EnterBattle(UIEventDispatcher sender)
        {
            // Both buttons are hidden after confirming, so neither can be pressed again until
            // OnPreShow shows them. The countdown keeps running.
            buttonCancel.SetActive(false);
            buttonEnter.SetActive(false);
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CONFIRM);
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        private void CancelBattle(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CANCEL);
        }
    }
}
