// Stand-in for Unity's Time, written for this project's host; not Unity's code. The frame loop
// (PlayerLoop.RunFrame) advances it.
namespace UnityEngine
{
    public static class Time
    {
        private static float ms_Time = 0.0f;
        private static float ms_DeltaTime = 0.0f;
        private static float ms_RealTime = 0.0f;
        private static int ms_FrameCount = 0;

        public static float timeScale = 1.0f;
        public static float fixedDeltaTime = 0.02f;

        public static float time { get { return ms_Time; } }
        public static float deltaTime { get { return ms_DeltaTime; } }
        public static float realtimeSinceStartup { get { return ms_RealTime; } }
        public static int frameCount { get { return ms_FrameCount; } }
        public static int renderedFrameCount { get { return ms_FrameCount; } }

        internal static void Advance(float deltaTime)
        {
            ++ms_FrameCount;
            ms_RealTime += deltaTime;
            ms_DeltaTime = deltaTime * timeScale;
            ms_Time += ms_DeltaTime;
        }
    }
}
