// Stand-in for Unity's Time, written for this project's host; not Unity's code. The frame loop
// (PlayerLoop.RunFrame) advances it; realtimeSinceStartup is the wall clock, read when asked.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static float ms_Time = 0.0f;
        private static float ms_DeltaTime = 0.0f;
        private static readonly Stopwatch ms_RealTime = Stopwatch.StartNew();
        private static int ms_FrameCount = 0;

        public static float timeScale = 1.0f;

        public static float time { get { return ms_Time; } }
        public static float deltaTime { get { return ms_DeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)ms_RealTime.Elapsed.TotalSeconds; } }
        public static int frameCount { get { return ms_FrameCount; } }
        public static int renderedFrameCount { get { return ms_FrameCount; } }

        internal static void Advance(float deltaTime)
        {
            ++ms_FrameCount;
            ms_DeltaTime = deltaTime * timeScale;
            ms_Time += ms_DeltaTime;
        }

        internal static void Reset()
        {
            ms_Time = ms_DeltaTime = 0.0f;
            ms_RealTime.Restart();
            ms_FrameCount = 0;
            timeScale = 1.0f;
        }
    }
}
