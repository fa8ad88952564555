using System.Collections.Generic;
using System.Diagnostics;

namespace GameCommon.Timer
{
    /// <summary>
    /// Calls a callback once after a delay. Nothing runs on its own: Update, which the game's
    /// frame calls each frame beside NetManager.Update, calls the callbacks whose time has come,
    /// on the caller's thread, the earliest first.
    /// </summary>
    public class TimerManager
    {
        /// <summary>What a timer calls, with the parameters given to AddTimer.</summary>
        public delegate void TimerCallback(params object[] parameters);

        private class TimerEntry
        {
            public ulong id;
            public long dueMs;
            public TimerCallback callback;
            public object[] parameters;
        }

        public static TimerManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TimerManager();
                }
                return instance;
            }
        }
        private static TimerManager instance;

        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly List<TimerEntry> timers = new List<TimerEntry>();
        private ulong lastID = 0;

        /// <summary>
        /// Calls callback with parameters once, delayMs from now (at the first Update after); the
        /// id answered, never 0, is the one DeleteTimer takes.
        /// </summary>
        public ulong AddTimer(int delayMs, TimerCallback callback, params object[] parameters)
        {
            TimerEntry timer = new TimerEntry();
            timer.id = ++lastID;
            timer.dueMs = clock.ElapsedMilliseconds + delayMs;
            timer.callback = callback;
            timer.parameters = parameters;
            timers.Add(timer);
            return timer.id;
        }

        /// <summary>Cancels the timer; nothing when it has run or is not known.</summary>
        public void DeleteTimer(ulong id)
        {
            timers.RemoveAll(t => t.id == id);
        }

        /// <summary>Calls the callbacks that are due, each once.</summary>
        public void Update()
        {
            long now = clock.ElapsedMilliseconds;
            List<TimerEntry> due = timers.FindAll(t => t.dueMs <= now);
            due.Sort((a, b) => a.dueMs != b.dueMs ? a.dueMs.CompareTo(b.dueMs) : a.id.CompareTo(b.id));
            for (int i = 0; i < due.Count; ++i)
            {
                if (timers.Remove(due[i]))
                {
                    due[i].callback(due[i].parameters);
                }
            }
        }
    }
}
