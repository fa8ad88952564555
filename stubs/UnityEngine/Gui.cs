// Stand-in for Unity's immediate-mode GUI and Random, written for this project's host; not Unity's
// code. Nothing is drawn: GUI calls are plain.
using System;

namespace UnityEngine
{
    public static class GUI
    {
        public static void Box(Rect position, string text)
        {
        }

        public static void Label(Rect position, string text)
        {
        }
    }

    public static class Random
    {
        private static System.Random ms_Random = new System.Random();

        /// <summary>A float in [min, max].</summary>
        public static float Range(float min, float max)
        {
            return min + (float)ms_Random.NextDouble() * (max - min);
        }
    }
}
