/*
 * Shows, waits on and stops a "connecting" prompt, each in two forms: one acting on a given
 * UIWindow and one going through UIManager under the "NetConnectingGroup" group. The dialog
 * overloads without a message use "WaitWin_Connecting_Message" and, as the ok action, raise
 * RETURN_SELECT through UiEventsDispatcher with no arguments. The wait overloads without a
 * threshold pass 1. The UIManager stop call uses the same group name as the UIManager wait and
 * dialog calls, while the window-based stop acts only on the window it is given.
 */
namespace UserInterface.Assistant
{
    using CoreSystem.Basis;
    using System.Runtime.CompilerServices;
    using UserInterface.Basis;
    using UserInterface.Events;

    public static class UIHelper
    {
        /// <summary>
        /// This is the same group name that the UIManager overloads below pass as a literal.
        /// </summary>
        public const string waitConnectGroup = "NetConnectingGroup";

        public static void ConnectingDialog(UIWindow win, DefaultHandler retry)
        {
            ConnectingDialog(win, "WaitWin_Connecting_Message", retry, delegate {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RETURN_SELECT, new object[0]);
            });
        }

        public static void ConnectingDialog(UIWindow win, string message, DefaultHandler retry, DefaultHandler ok)
        {
            // The count passed to Dialog is 5 when a retry handler is given and drops to 1 when
            // retry is null, so a dialog without a retry handler differs only in this value.
            int num = 5;
            if (retry == null)
            {
                num = 1;
            }
            win.Dialog(message, num, retry, ok);
        }

        public static void ConnectingDialog(DefaultHandler retry)
        {
            ConnectingDialog("WaitWin_Connecting_Message", retry, delegate {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RETURN_SELECT, new object[0]);
            });
        }

        public static void ConnectingDialog(string message, DefaultHandler retry, DefaultHandler ok)
        {
            int num = 5;
            if (retry == null)
            {
                num = 1;
            }
            UIManager.Dialog("NetConnectingGroup", message, num, retry, ok);
        }

        public static void StopConnectWatting(UIWindow win)
        {
            win.StopWait();
        }

        public static void StopConnectWatting()
        {
            UIManager.StopWait("NetConnectingGroup");
        }

        public static void WaitConnecting(UIWindow win)
        {
            WaitConnecting(win, 1f);
        }

        public static void WaitConnecting(UIWindow win, float threshold)
        {
            // Only the threshold varies between calls, and the second float is always 0.
            win.Wait(threshold, 0f, "WaitWin_Connecting_Note", "WaitWin_Connecting_Message", 0, null, null);
        }

        public static void WaitConnecting()
        {
            WaitConnecting(1f);
        }

        public static void WaitConnecting(float threshold)
        {
            UIManager.Wait("NetConnectingGroup", threshold, 0f, "WaitWin_Connecting_Note", "WaitWin_Connecting_Message", 0, null, null);
        }
    }
}
