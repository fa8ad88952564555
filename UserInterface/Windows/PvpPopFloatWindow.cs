/*
 * Shows a floating clock that counts up once per second from a starting value given when the
 * window is shown. OnPreShow reads the start count from requestDataArray[0] and turns the clock
 * on. OnUpdate then gathers frame time, and each time a full second has built up it adds one to
 * the count and writes it to cdtimeLabel as mm:ss. The other lifecycle overrides only forward to
 * UIWindow.
 */
using UserInterface;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Assistant;
using UnityEngine;
using CoreSystem.Basis;
using GameObj;
using GameObj.Assistant;
using UserInterface.Data;
using UserInterface.Events;
using GameObj.Configs;

using num = System.Int32;

namespace UserInterface.Windows
{
    /// <summary>
    /// 竞技擂台悬浮计时窗口,显示已经过的时间
    /// </summary>
    [AddComponentMenu("ShadowFinger/UIWindows/PvpPopFloatWindow")]
    public sealed class PvpPopFloatWindow : UIWindow
    {
        /// <summary>
        /// Seconds shown on the label; despite the name, the shown code only sets it on show and
        /// increments it.
        /// </summary>
        int leftTime = 0;
        bool isClock = false;
        /// <summary>
        /// Frame time gathered since the last tick. It is reset to zero rather than reduced by one,
        /// so any fraction over a second is dropped, and a frame longer than a second still adds
        /// only one tick.
        /// </summary>
        float tempTime = 0;
        [SerializeField]
        UILabel cdtimeLabel = null;
      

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
            if (isClock)
            {                
                tempTime += Time.deltaTime;
                if (tempTime >= 1.0f)
                {
                    tempTime = 0;
                    leftTime++;
                    cdtimeLabel.text = ConvertTimeFormatCustom(leftTime);                                        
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

        protected override void OnPreShow()
        {
            // Element 0 must be a boxed int, because unboxing another numeric type with this cast
            // throws InvalidCastException.
            leftTime = (int)requestDataArray[0];
            StartClock();
            base.OnPreShow();
        }

        protected override void OnPostShow()
        {            
        }

        protected override void OnRefresh()
        {                                    
            base.OnRefresh();
        }

        /// <summary>
        /// 开始计时
        /// </summary>
        private void StartClock()
        {
            isClock = true;
        }

        /// <summary>
        /// Formats seconds as zero-padded mm:ss. For example, 125 gives 02:05, and 3600 gives 60:00
        /// because minutes are never wrapped into hours; zero or a negative value gives 00:00.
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
    }
}
