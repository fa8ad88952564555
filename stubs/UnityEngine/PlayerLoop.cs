// Stand-in for Unity's player loop, written for this project's host; not Unity's code.
// The host calls RunFrame once a frame. A frame advances Time, calls Start on new behaviours,
// then FixedUpdate, Update, the coroutines, LateUpdate, OnGUI and the end-of-frame coroutines,
// and last destroys the objects whose Destroy is due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private static readonly List<GameObject> ms_GameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> ms_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> ms_Coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> ms_Destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> ms_MethodCache = new Dictionary<string, MethodInfo>();
        private static readonly List<Action> ms_Posted = new List<Action>();

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);

            Action[] posted = ms_Posted.ToArray();
            ms_Posted.Clear();
            foreach (Action action in posted)
                action();

            foreach (MonoBehaviour behaviour in ms_Behaviours.ToArray())
            {
                if (!behaviour.m_Started && IsRunning(behaviour))
                {
                    behaviour.m_Started = true;
                    behaviour.Call("Start");
                }
            }
            // FixedUpdate runs exactly once per frame here, whatever deltaTime is. Unity runs it
            // zero or more times a frame, once per elapsed fixed timestep, so code that counts or
            // integrates in FixedUpdate sees a different rate.
            CallEach("FixedUpdate");
            CallEach("Update");
            ResumeCoroutines(false);
            CallEach("LateUpdate");
            GUI.drawn.Clear();
            // OnGUI is called once per frame here, with no GUI events. Unity calls OnGUI once per
            // GUI event, which is at least a layout and a repaint call each frame, plus input
            // events.
            CallEach("OnGUI");
            ResumeCoroutines(true);

            foreach (KeyValuePair<Object, float> pending in ms_Destroys.ToArray())
            {
                if (pending.Value <= Time.time)
                {
                    ms_Destroys.Remove(pending);
                    pending.Key.DestroyNow();
                }
            }
            Input.EndFrame();
        }

        /// <summary>Runs the action at the start of the next frame, as messages from outside arrive.</summary>
        internal static void Post(Action action)
        {
            ms_Posted.Add(action);
        }

        internal static IEnumerable<GameObject> GameObjects()
        {
            return ms_GameObjects.ToArray();
        }

        internal static void Register(GameObject go)
        {
            ms_GameObjects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            ms_GameObjects.Remove(go);
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            ms_Behaviours.Add(behaviour);
        }

        internal static void Unregister(MonoBehaviour behaviour)
        {
            ms_Behaviours.Remove(behaviour);
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            ms_Destroys.Add(new KeyValuePair<Object, float>(obj, time));
        }

        /// <summary>A method of the type or its bases, of any access, by name.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo method;
            if (ms_MethodCache.TryGetValue(key, out method))
                return method;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && method == null; t = t.BaseType)
            {
                foreach (MethodInfo candidate in t.GetMethods(flags))
                {
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1)
                    {
                        method = candidate;
                        break;
                    }
                }
            }
            ms_MethodCache[key] = method;
            return method;
        }

        /// <summary>A lifecycle message: a method of that name without parameters.</summary>
        internal static MethodInfo FindMessage(Type type, string name)
        {
            MethodInfo method = FindMethod(type, name);
            return method != null && method.GetParameters().Length == 0 ? method : null;
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.m_Destroyed && behaviour.enabled && behaviour.m_Awoken && behaviour.gameObject.activeInHierarchy;
        }

        private static void CallEach(string message)
        {
            foreach (MonoBehaviour behaviour in ms_Behaviours.ToArray())
            {
                if (behaviour.m_Started && IsRunning(behaviour))
                    behaviour.Call(message);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(owner, routine, methodName);
            ms_Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in ms_Coroutines.ToArray())
            {
                if (coroutine.owner == owner)
                {
                    coroutine.done = true;
                    ms_Coroutines.Remove(coroutine);
                }
            }
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in ms_Coroutines.ToArray())
            {
                if (!coroutine.done && coroutine.IsReady(endOfFrame))
                    Step(coroutine);
            }
        }

        private static void Step(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (more)
            {
                coroutine.Wait(coroutine.routine.Current);
            }
            else
            {
                coroutine.done = true;
                ms_Coroutines.Remove(coroutine);
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done = false;
        private object m_Wait;
        private int m_WaitFrame;
        private float m_WaitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }

        internal void Wait(object instruction)
        {
            m_Wait = instruction;
            m_WaitFrame = Time.frameCount;
            WaitForSeconds seconds = instruction as WaitForSeconds;
            if (seconds != null)
                m_WaitUntil = Time.time + seconds.m_Seconds;
        }

        /// <summary>Whether the instruction waited on is over, in this phase of the frame.</summary>
        internal bool IsReady(bool endOfFrame)
        {
            if (m_Wait is WaitForEndOfFrame)
                return endOfFrame;
            if (endOfFrame || m_WaitFrame >= Time.frameCount)
                return false;
            if (m_Wait is WaitForSeconds)
                return Time.time >= m_WaitUntil;
            if (m_Wait is Coroutine)
                return ((Coroutine)m_Wait).done;
            if (m_Wait is WWW)
                return ((WWW)m_Wait).isDone;
            if (m_Wait is AsyncOperation)
                return ((AsyncOperation)m_Wait).isDone;
            return true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
