// Stand-in for Unity's immediate-mode GUI and Random, written for this project's host; not Unity's
// code. Nothing is drawn: GUI keeps what this frame's OnGUI pass asked to draw.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>The boxes and labels of this frame's OnGUI pass, each as its place and text.</summary>
        public static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();

        public static void Box(Rect position, string text)
        {
            drawn.Add(new KeyValuePair<Rect, string>(position, text));
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add(new KeyValuePair<Rect, string>(position, text));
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

        /// <summary>An int in [min, max).</summary>
        public static int Range(int min, int max)
        {
            return min < max ? ms_Random.Next(min, max) : min;
        }
    }
}
