/*
 * Keeps a registry of CountDown timers keyed by their random long IDs and advances them all in
 * Execute. The owner must call Execute regularly, such as once per frame, for any timer to move.
 * Callers register with Region and keep the returned ID to pause, resume, look up or remove the
 * timer. One offline PvP countdown is tracked through offlinePvPTimeID, and its ticks are
 * forwarded to OfflinePVPTimeCallBack subscribers.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UnityEngine;

namespace UserInterface.Controls
{
    public sealed class CountDownManager
    {
        Map<long, CountDown> countDownMap = new Map<long, CountDown>();
        /// <summary>
        /// Zero means no offline PvP countdown is registered; the callback below sets it back to
        /// zero after removing a finished timer.
        /// </summary>
        public long offlinePvPTimeID = 0;

        public event Param1Handler<float> OfflinePVPTimeCallBack = null;

        private static CountDownManager instance = null;
        public static CountDownManager Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new CountDownManager();
                }
                return instance;
            }
        }
        /// <summary>
        /// A null callback leaves OnRepeat null, so the timer still counts down and completes
        /// without notifying anyone.
        /// </summary>
        public long Region(float fiexdTime, float repeatRate, Param1Handler<float> repeatCallBack)
        {
            CountDown down = new CountDown(fiexdTime, repeatRate);
            if (repeatCallBack != null)
            {
                down.OnRepeat = repeatCallBack;
            }
            countDownMap.Add(down.ID, down);
            return down.ID;
        }
        public bool PassTime(long id)
        {
            CountDown down;
            if (countDownMap.TryGetValue(id, out down))
            {
                down.Passed = true;
                return true;
            }
            return false;
        }
        public bool ResumeTime(long id)
        {
            CountDown down;
            if (countDownMap.TryGetValue(id, out down))
            {
                down.Passed = false;
                return true;
            }
            return false;
        }
        public void UnRegion(long id)
        {
            if (countDownMap.ContainsKey(id) == false)
            {
                DebugHelper.LogWarning("CountDownManagement 企图删除一个不存在的KEY");
                return;
            }
            countDownMap.Remove(id);
        }
        public CountDown Get(long id)
        {
            CountDown down = null;
            if (countDownMap.TryGetValue(id, out down)) return down;
            return null;
        }
        public void Execute()
        {
            // Completed timers stay in the map and are skipped by OnUpdate until UnRegion removes
            // them.
            countDownMap.Begin();
            while (countDownMap.Next())
            {
                countDownMap.Value.OnUpdate();
            }
        }

        /// <summary>
        /// Registering again removes the previous timer before offlinePvPTimeID is overwritten.
        /// </summary>
        public void RegionOfflinePVPTime(float time)
        {
            if (offlinePvPTimeID != 0 && countDownMap.ContainsKey(offlinePvPTimeID))
            {
                countDownMap.Remove(offlinePvPTimeID);
            }
            // The lambda reads offlinePvPTimeID when it runs, so it removes whichever timer is
            // current. With time 5 it forwards 4, 3, 2, 1 and 0, then unregisters after 0.
            offlinePvPTimeID = Instance.Region(time, 1.0f, (float f) => {
                if (OfflinePVPTimeCallBack != null)
                {
                    OfflinePVPTimeCallBack(f);
                }
                if (f <= 0)
                {
                    Instance.UnRegion(offlinePvPTimeID);
                    offlinePvPTimeID = 0;
                }
            });
        }
    }
}
