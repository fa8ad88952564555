// Stand-in for Unity's MonoBehaviour, written for this project's host; not Unity's code.
// The messages (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy)
// are found by name, of any access, and called by PlayerLoop as the engine would.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool m_Awoken = false;
        [NonSerialized]
        internal bool m_Started = false;

        public bool useGUILayout = true;

        internal void AwakeOnce()
        {
            if (m_Awoken)
                return;
            m_Awoken = true;
            Call("Awake");
        }

        internal void CallEnable()
        {
            Call("OnEnable");
        }

        internal void CallDisable()
        {
            Call("OnDisable");
        }

        internal void Teardown(bool active)
        {
            if (active && enabled && m_Awoken)
                CallDisable();
            PlayerLoop.StopCoroutines(this);
            if (m_Awoken)
                Call("OnDestroy");
            PlayerLoop.Unregister(this);
        }

        /// <summary>Calls a message without arguments; an IEnumerator it returns runs as a coroutine.</summary>
        internal void Call(string message)
        {
            MethodInfo method = PlayerLoop.FindMessage(GetType(), message);
            if (method == null)
                return;
            object result;
            try
            {
                result = method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            if (result is IEnumerator)
                StartCoroutine((IEnumerator)result);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine, null);
        }

        /// <summary>Starts the named method, private ones included, with one optional argument.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = PlayerLoop.FindMethod(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            IEnumerator routine = (IEnumerator)method.Invoke(this, args);
            return PlayerLoop.StartCoroutine(this, routine, methodName);
        }
    }
}
