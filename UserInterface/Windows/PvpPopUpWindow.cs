/*
 * Asks the player to confirm entering or leaving a PvP bet. OnRefresh takes a PRESSTYPE and a cost
 * from requestDataArray and remembers the type. It fills the first PvpPopupItem child for the
 * enter types and the second for the leave types, toggling the gold or silver icons and the begin
 * and cancel buttons. OnPressEnter maps the remembered type to a PVP_PRESS_TYPE and raises
 * MATCH_BEGIN, or MATCH_CANCEL for any other type. OnPressCan only hides the window.
 */
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Assistant;
using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// pvp竞技场下注片弹出窗口
    /// </summary>
    [AddComponentMenu("ShadowFinger/UIWindows/PvpPopUpWindow")]
   public sealed  class PvpPopUpWindow : UIWindow
    {
        public GameObject cancelMatch = null;
        public GameObject beginMatch = null;

        public UILabel cancelMatchLabel = null;

        /// <summary>
        /// Type from the last refresh; OnPressEnter reads it, so the window must be refreshed
        /// before that handler runs.
        /// </summary>
        PRESSTYPE tempPressType = PRESSTYPE.ENTER_GOLD1;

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

            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
           
        }

        protected override void OnRefresh()
        {
                // Element 0 is unboxed as int before the enum cast, and element 1 must be the cost
                // as a boxed int.
                PRESSTYPE pressType = (PRESSTYPE)(int)requestDataArray[0];
                int cost = (int)requestDataArray[1];

                tempPressType = pressType;

                // Inactive children are included, and the hierarchy order decides which item is
                // the enter panel (index 0) and which is the leave panel (index 1).
                PvpPopupItem[] items = this.GetComponentsInChildren<PvpPopupItem>(true);

                // For leaving, a cost of 1000 shows 200 lost on the up label and 800 kept on the
                // down label. The casts truncate, so a cost of 7 gives 5 and 1.
                int remainGold = (int)(0.8 * cost);
                int breakGold = (int)(0.2 * cost);
                // Only the four types tested here change the panels; for any other type, the items
                // and buttons keep their previous state.
                if (tempPressType == PRESSTYPE.ENTER_GOLD1)
                {
                    items[0].gold.SetActive(true);
                    items[0].sliver.SetActive(false);
                    items[0].upLabel.text = "消耗 [ffbf00]" + cost.ToString() + "[-]元宝 报名擂台吗？";
                    items[0].downLabel.text = cost.ToString();
                    cancelMatchLabel.gameObject.SetActive(false);
                    cancelMatch.SetActive(false);
                    beginMatch.SetActive(true);
                }
                else if (tempPressType == PRESSTYPE.LEAVE_GOLD1)
                {
                    items[1].gold.SetActive(true);
                    items[1].sliver.SetActive(false);
                    items[1].upLabel.text = breakGold.ToString();
                    items[1].downLabel.text = remainGold.ToString();
                    cancelMatchLabel.text = "[ca0101]*[-]损失元宝：";
                    cancelMatchLabel.gameObject.SetActive(true);
                    cancelMatch.SetActive(true);
                    beginMatch.SetActive(false);
                }
                else if (tempPressType == PRESSTYPE.ENTER_SLIDER1)
                {
                    items[0].gold.SetActive(false);
                    items[0].sliver.SetActive(true);
                    items[0].upLabel.text = "消耗 [ffbf00]" + cost.ToString() + "[-]银币 报名擂台吗？";
                    items[0].downLabel.text = cost.ToString();
                    cancelMatch.SetActive(false);
                    beginMatch.SetActive(true);
                    cancelMatchLabel.gameObject.SetActive(false);
                }
                else if (tempPressType == PRESSTYPE.LEAVE_SLIDER1)
                {
                    items[1].gold.SetActive(false);
                    items[1].sliver.SetActive(true);
                    items[1].upLabel.text = breakGold.ToString();
                    items[1].downLabel.text = remainGold.ToString();
                    cancelMatchLabel.text = "[ca0101]*[-]损失银币：";
                    cancelMatchLabel.gameObject.SetActive(true);
                    cancelMatch.SetActive(true);
                    beginMatch.SetActive(false);
                }

            base.OnRefresh();
        }

        /// <summary>
        /// A leave type, or any type without a matching branch, falls through to MATCH_CANCEL, so
        /// this handler serves both entering and leaving. Each MATCH_BEGIN carries the matching
        /// PVP_PRESS_TYPE as an sbyte.
        /// </summary>
        private void OnPressEnter(UIEventDispatcher sender)
        {
            if (tempPressType == PRESSTYPE.ENTER_GOLD1)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, (sbyte)PVP_PRESS_TYPE.PRESS_GOLD1);
            }
            else if (tempPressType == PRESSTYPE.ENTER_GOLD2)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, (sbyte)PVP_PRESS_TYPE.PRESS_GOLD2);
            }
            else if (tempPressType == PRESSTYPE.ENTER_SLIDER1)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, (sbyte)PVP_PRESS_TYPE.PRESS_SILDER1);
            }
            else if (tempPressType == PRESSTYPE.ENTER_SLIDER2)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_BEGIN, (sbyte)PVP_PRESS_TYPE.PRESS_SILDER2);
            }
            else
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MATCH_CANCEL);
            }
        }

        private void OnPressCan(UIEventDispatcher sender)
        {
            Hide();
        }
    }
}
