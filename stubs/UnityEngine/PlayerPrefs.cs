// Stand-in for Unity's PlayerPrefs and QualitySettings, written for this project's host; not
// Unity's code. The preferences are kept in memory for the run; the quality level is kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ms_Ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ms_Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ms_Ints[key] = value;
        }

        public static void Save()
        {
        }
    }

    public static class QualitySettings
    {
        public static int level = 0;

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }
}
