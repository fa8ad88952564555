/*
 * Provides ordinal string tests, case-folding hashes and version-string parsing. LowerHashCode and
 * PathHashCode write a normalized copy of the string into a reused char array chosen by length,
 * then hash it with ArrayHashCode. The version helpers split on dots: CorrectVersion trims to four
 * segments and GetVersionNumber packs those into one byte each of a uint, first segment highest.
 */
using System;
using UnityEngine;

namespace CoreSystem.Assistant
{
    /// <summary>
    /// 字符操作辅助类。
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Entry i is a buffer of exactly length i, so a string of length n reuses an array whose
        /// Length is n and ArrayHashCode hashes no extra characters.
        /// </summary>
        private static char[][] ms_CharArrayPool;
        static StringHelper()
        {
            ms_CharArrayPool = new char[256][];
            for (int i = 0; i < ms_CharArrayPool.Length; i++)
            {
                ms_CharArrayPool[i] = new char[i];
            }
        }

        /// <summary>
        /// 比对两个字符串的数值是否相等。
        /// </summary>
        public static bool Equals(string str1, string str2)
        {
            // str1 is the instance the call is made on, so it must not be null; a null str2 gives
            // false.
            return str1.Equals(str2, StringComparison.Ordinal);
        }
        /// <summary>
        /// 忽略大小写比对两个字符串的数值是否相等。
        /// </summary>
        public static bool IEquals(string str1, string str2)
        {
            return str1.Equals(str2, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 判断是否包含另一个子串。
        /// </summary>
        public static bool Contains(string str1, string str2)
        {
            return str1.IndexOf(str2, StringComparison.Ordinal) >= 0;
        }
        /// <summary>
        /// 忽略大小写判断是否包含另一个子串。
        /// </summary>
        public static bool IContains(string str1, string str2)
        {
            return str1.IndexOf(str2, StringComparison.OrdinalIgnoreCase) >= 0;
        }
        /// <summary>
        /// 忽略大小写获取另一个子串开始的索引值。
        /// </summary>
        public static int IIndexOf(string str1, string str2)
        {
            return str1.IndexOf(str2, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 忽略大小写判断是否以指定的字符串开始。
        /// </summary>
        public static bool IStartsWith(string str, string val)
        {
            return str.StartsWith(val, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 忽略大小写判断是否以指定的字符串结束。
        /// </summary>
        public static bool IEndsWith(string str, string val)
        {
            return str.EndsWith(val, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 转化成小写后，计算此字符串的哈希算法值。
        /// </summary>
        public static int LowerHashCode(string str)
        {
            // Logging does not stop the call. For lengths of 256 or more, a new array stands in for
            // the pool's.
            if (str.Length >= ms_CharArrayPool.Length)
            {
                DebugHelper.LogException(new Exception("str out of range " + ms_CharArrayPool.Length + " count."));
            }
            char[] array = str.Length < ms_CharArrayPool.Length ? ms_CharArrayPool[str.Length] : new char[str.Length];
            Array.Clear(array, 0, array.Length);
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                // Only ASCII A to Z are folded; other letters keep their case. Example: "AB"
                // becomes "ab" and hashes to 3105.
                if (ch >= 'A' && ch <= 'Z')
                {
                    array[i] = (char)(ch + ('a' - 'A'));
                }
                else
                {
                    array[i] = ch;
                }
            }
            return ArrayHashCode(array);
        }
        /// <summary>
        /// 转化成小写并且右顺序换左顺序的字符串，计算此字符串的哈希算法值。
        /// </summary>
        public static int PathHashCode(string str)
        {
            if (str.Length >= ms_CharArrayPool.Length)
            {
                DebugHelper.LogException(new Exception("str out of range " + ms_CharArrayPool.Length + " count."));
            }
            char[] array = str.Length < ms_CharArrayPool.Length ? ms_CharArrayPool[str.Length] : new char[str.Length];
            Array.Clear(array, 0, array.Length);
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (ch >= 'A' && ch <= 'Z')
                {
                    array[i] = (char)(ch + ('a' - 'A'));
                }
                else if (ch == '\\')
                {
                    // Backslashes become forward slashes, so paths differing only in separator or
                    // ASCII case hash alike.
                    array[i] = '/';
                }
                else
                {
                    array[i] = ch;
                }
            }
            return ArrayHashCode(array);
        }

        /// <summary>
        /// 计算字符数组的哈希算法值。
        /// </summary>
        public static int ArrayHashCode(char[] array)
        {
            // Equivalent to hash = hash * 31 + c over each char in order, since (hash << 5) - hash
            // is hash * 31, wrapping on overflow; two chars are folded per pass. Example: "ab"
            // gives 97, then 97 * 31 + 98 = 3105.
            int head = 0;
            int tail = array.Length - 1;
            int hash = 0;
            while (head < tail)
            {
                hash = unchecked((hash << 5) - hash + array[head]);
                hash = unchecked((hash << 5) - hash + array[head + 1]);
                head += 2;
            }
            // tail now equals the length, and head < tail holds only for odd lengths, where one
            // char is left; an empty array returns 0.
            tail += 1;
            if (head < tail)
            {
                hash = unchecked((hash << 5) - hash + array[head]);
            }
            return hash;
        }
        /// <summary>
        /// 是否需要重新下载资源
        /// </summary>
        /// <param name="version">当前版本号</param>
        /// <returns>需要重新下载，返回true，不需要则返回false</returns>
        public static bool IsNeedRedownload(string version)
        {
            // With no dot, index is -1 and the whole string is parsed.
            int index = version.LastIndexOf('.');
            string redownloadString = version.Substring(index + 1);

            sbyte needRedownload = 0;
            if (!sbyte.TryParse(redownloadString, out needRedownload))
            {
                return false;
            }
            return needRedownload != 0;
        }
        /// <summary>
        /// 校正版本号，最多保留前4个段
        /// </summary>
        /// <param name="version">有4个段的版本号。</param>
        /// <returns> 校正过的的版本号 </returns>
        public static string CorrectVersion(string version)
        {
            string[] versionArray = version.Split('.');
            int length = Math.Min(versionArray.Length, 4);
            string _version = string.Empty;
            for (int i = 0; i < length; i++)
            {
                if (i != 0) _version += ".";
                _version += versionArray[i];
            }
            return _version;
        }
        /// <summary>
        /// 得到版本号对应的数值
        /// </summary>
        /// <param name="version">有4个段的版本号。</param>
        /// <returns>版本号对应的数值</returns>
        public static uint GetVersionNumber(string version)
        {
            if (version == null || version == string.Empty)
            {
                return 0;
            }

            string _version = CorrectVersion(version);
            string[] versionArray = _version.Split('.');
            int length = versionArray.Length;
            uint number = 0;
            for (int i = 0; i < length; i++)
            {
                string segment = versionArray[i];
                sbyte tmp = 0;
                // Each segment must fit an sbyte, so a value above 127 logs a warning and makes
                // the whole result 0.
                if (!sbyte.TryParse(segment, out tmp))
                {
                    DebugHelper.LogWarning("The version number parsing failed: " + _version);
                    return 0;
                }
                number |= (uint)(byte)tmp << ((3 - i) * 8);
            }
            return number;
        }
    }
}
