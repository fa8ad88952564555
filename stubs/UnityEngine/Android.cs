// Stand-in for Unity's Android Java bridge, written for this project's host; not Unity's code.
// Java classes are reached only on Android (Application.platform); the one class the game asks
// for, com.unity3d.player.UnityPlayer, hands out the current activity, whose SDK side is the
// plain stand-in in AndroidSDKStandIn.cs.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly AndroidSDKStandIn.Activity m_Activity;

        internal AndroidJavaObject(AndroidSDKStandIn.Activity activity)
        {
            m_Activity = activity;
        }

        public void Call(string methodName, params object[] args)
        {
            if (m_Activity == null)
                throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            m_Activity.Call(methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string m_ClassName;

        public AndroidJavaClass(string className) : base(null)
        {
            if (Application.platform != RuntimePlatform.Android)
                throw new Exception("AndroidJavaClass is only available on Android: " + className);
            m_ClassName = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject(AndroidSDKStandIn.currentActivity);
            throw new Exception("java.lang.NoSuchFieldError: " + m_ClassName + "." + fieldName);
        }
    }
}
