// Stand-in for Unity's Time, written for this project's host; not Unity's code. The frame loop
// (PlayerLoop.RunFrame) advances it. realtimeSinceStartup is the real time the frames have
// taken, as the host gives them (never less than they ran), plus the wall-clock time spent in the
// frame now running, so a wait inside a frame sees the clock move.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static float ms_Time = 0.0f;
        private static float ms_DeltaTime = 0.0f;
        private static float ms_UnscaledDeltaTime = 0.0f;
        private static float ms_RealTime = 0.0f;
        private static readonly Stopwatch ms_FrameClock = Stopwatch.StartNew();
        private static int ms_FrameCount = 0;

        public static float timeScale = 1.0f;
        public static float fixedDeltaTime = 0.02f;

        public static float time { get { return ms_Time; } }
        public static float deltaTime { get { return ms_DeltaTime; } }
        public static float unscaledDeltaTime { get { return ms_UnscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return ms_RealTime + (float)ms_FrameClock.Elapsed.TotalSeconds; } }
        public static int frameCount { get { return ms_FrameCount; } }
        public static int renderedFrameCount { get { return ms_FrameCount; } }

        internal static void Advance(float deltaTime)
        {
            ++ms_FrameCount;
            ms_RealTime += System.Math.Max(deltaTime, (float)ms_FrameClock.Elapsed.TotalSeconds);
            ms_FrameClock.Restart();
            ms_UnscaledDeltaTime = deltaTime;
            ms_DeltaTime = deltaTime * timeScale;
            ms_Time += ms_DeltaTime;
        }
    }
}
