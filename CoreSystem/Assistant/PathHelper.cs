using System;
using UnityEngine;

namespace CoreSystem.Assistant
{
    /// <summary>
    /// 路径辅助类。Paths use '/' throughout. The app's own files (shipped with the package, read
    /// through WWW) sit under the streaming assets folder; downloaded files go to the writable
    /// persistent data folder, read through File IO or a file:// URL.
    /// </summary>
    public static class PathHelper
    {
        private const string FileScheme = "file://";

        /// <summary>
        /// 统一分隔符为'/'。
        /// </summary>
        public static string Adjust(string path)
        {
            return path.Replace('\\', '/');
        }

        public static string AdjustPath(string path)
        {
            return Adjust(path);
        }

        /// <summary>
        /// 统一分隔符为'/'，并合并重复的'/'，协议后的"//"除外。
        /// </summary>
        public static string AdjustUrl(string url)
        {
            url = Adjust(url);
            int start = url.IndexOf("://");
            start = start < 0 ? 0 : start + 3;
            string head = url.Substring(0, start);
            string body = url.Substring(start);
            while (body.Contains("//"))
                body = body.Replace("//", "/");
            return head + body;
        }

        /// <summary>
        /// 以'/'连接两段路径；任一段为空时返回另一段。
        /// </summary>
        public static string Combine(string path1, string path2)
        {
            path1 = Adjust(path1);
            path2 = Adjust(path2);
            if (path1.Length == 0)
                return path2;
            if (path2.Length == 0)
                return path1;
            return path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        }

        /// <summary>
        /// 程序包内文件的URL。
        /// </summary>
        public static string AppUrl(string fileName)
        {
            string path = Combine(Application.streamingAssetsPath, fileName);
            return path.Contains("://") ? path : FileScheme + path;
        }

        /// <summary>
        /// 本地可写目录中文件的路径。
        /// </summary>
        public static string LocalPath(string fileName)
        {
            return Combine(Application.persistentDataPath, fileName);
        }

        /// <summary>
        /// 本地可写目录中文件的URL。
        /// </summary>
        public static string LocalUrl(string fileName)
        {
            return FileScheme + LocalPath(fileName);
        }

        /// <summary>
        /// The extension with its dot, or empty.
        /// </summary>
        public static string GetExtension(string path)
        {
            int dot = ExtensionIndex(path);
            return dot < 0 ? string.Empty : path.Substring(dot);
        }

        public static string ChangeExtension(string path, string extension)
        {
            return GetPathWithoutExt(path) + extension;
        }

        /// <summary>
        /// The folder part, without the last '/'; empty for a bare file name.
        /// </summary>
        public static string GetDirectory(string path)
        {
            path = Adjust(path);
            int slash = path.LastIndexOf('/');
            return slash < 0 ? string.Empty : path.Substring(0, slash);
        }

        public static string GetFileNameWithoutExt(string path)
        {
            path = GetPathWithoutExt(Adjust(path));
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        public static string GetPathWithoutExt(string path)
        {
            int dot = ExtensionIndex(path);
            return dot < 0 ? path : path.Substring(0, dot);
        }

        private static int ExtensionIndex(string path)
        {
            int dot = path.LastIndexOf('.');
            int slash = Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\'));
            return dot > slash ? dot : -1;
        }
    }
}
