// Stand-in for the Java side of the channel SDK (sign-in, billing, quit) behind the Android
// activity, written for this project's host; it is not the SDK. Like Unity's UnitySendMessage it
// answers the receiver object by name, on the next frame: init with the channel and package name
// set here, login with an account it makes up, pay always unpaid (the pay-failed answer), quit.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidSDKStandIn
    {
        /// <summary>The channel the SDK reports at init; a setting of the host.</summary>
        public static string channel = "default";

        /// <summary>The package name the SDK reports at init; a setting of the host.</summary>
        public static string packageName = "local.game";

        private const string Delimiter = "#@#";
        private static readonly Activity ms_Activity = new Activity();

        internal static Activity currentActivity
        {
            get { return ms_Activity; }
        }

        internal sealed class Activity
        {
            private string m_Receiver = string.Empty;
            private int m_Logins = 0;

            public void Call(string method, object[] args)
            {
                switch (method)
                {
                    case "setReceiver":
                        m_Receiver = (string)args[0];
                        break;
                    case "init":
                        Answer("OnSDKInit", Join(channel, packageName));
                        break;
                    case "login":
                    case "relogin":
                        ++m_Logins;
                        string user = "guest" + SystemInfo.deviceUniqueIdentifier.GetHashCode().ToString("x8");
                        Answer("OnSDKLogin", Join("0", "ok", (m_Logins == 1).ToString(), user, user,
                            System.Guid.NewGuid().ToString("N"), user, "127.0.0.1", packageName, channel));
                        break;
                    case "pay":
                        Answer("OnSDKPayFailed", "unpaid");
                        break;
                    case "quit":
                        Answer("OnSDKQuit", null);
                        break;
                    case "setServerId":
                    case "setRoleInfo":
                        break;
                    default:
                        throw new System.Exception("java.lang.NoSuchMethodError: " + method);
                }
            }

            private static string Join(params string[] fields)
            {
                return Delimiter + " " + string.Join(Delimiter, fields);
            }

            private void Answer(string method, string message)
            {
                string receiver = m_Receiver;
                PlayerLoop.Post(delegate
                {
                    GameObject go = GameObject.Find(receiver);
                    if (go != null)
                        go.SendMessage(method, message, SendMessageOptions.RequireReceiver);
                });
            }
        }
    }
}
