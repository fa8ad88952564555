/*
 * Counts a fixed amount of time down in steps of repeatRate seconds, using
 * Time.realtimeSinceStartup, so Time.timeScale has no effect. The owner must call OnUpdate
 * repeatedly for it to advance, and Passed pauses and resumes it.
 */
using CoreSystem.Basis;
using UnityEngine;
using System;

namespace UserInterface.Controls
{
    public sealed class CountDown
    {
        public long ID;
        public Param1Handler<float> OnRepeat = null;
        float repeatRate = 1f;
        float fixedTime = 1f;
        float startTime = 0f;
        bool isComplete = false;
        bool isPassed = false;
        public CountDown(float fixedTime, float repeatRate)
        {
            // The ID is the first eight bytes of a new random Guid, read as a long.
            var bytes = Guid.NewGuid().ToByteArray();
            ID = BitConverter.ToInt64(bytes, 0);

            this.fixedTime = fixedTime;
            this.repeatRate = repeatRate;
            startTime = Time.realtimeSinceStartup;
            isComplete = false;
        }
        public float LastTime
        {
            get { return fixedTime; }
        }
        public bool Complete
        {
            get { return isComplete; }
        }
        public bool Passed
        {
            get { return isPassed; }
            set
            {
                if (value)
                {
                    isPassed = true;
                }
                else
                {
                    // Resuming a timer that isn't paused keeps its current step progress. Resuming
                    // a paused one restarts the step from now and drops any time elapsed before
                    // the pause.
                    if (isPassed == false) return;
                    isPassed = false;
                    startTime = Time.realtimeSinceStartup;
                }
            }
        }
        public void OnUpdate()
        {
            if (isComplete) return;
            if (isPassed) return;
            if (Time.realtimeSinceStartup - startTime >= repeatRate)
            {
                startTime = Time.realtimeSinceStartup;
                // With fixedTime 3 and repeatRate 1, OnRepeat receives 2, 1 and 0, and the timer
                // completes on the third step.
                fixedTime -= repeatRate;
                if (fixedTime <= 0f)
                {
                    isComplete = true;
                }
                if (OnRepeat != null)
                {
                    OnRepeat(fixedTime);
                }
            }
        }
    }
}
