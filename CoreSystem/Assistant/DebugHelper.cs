using System;
using UnityEngine;

namespace CoreSystem.Assistant
{
    /// <summary>
    /// 日志输出辅助类。Messages below Level are dropped; the rest go to the engine's console.
    /// </summary>
    public static class DebugHelper
    {
        public static DebugLevel Level = DebugLevel.Log;

        public static bool IsInEditor
        {
            get { return Application.isEditor; }
        }

        /// <summary>
        /// Debug mode is on while every message, plain logs included, is kept.
        /// </summary>
        public static bool IsDebugMode
        {
            get { return Level <= DebugLevel.Log; }
        }

        public static void Log(string message)
        {
            if (Level <= DebugLevel.Log)
                Debug.Log(message);
        }

        public static void Log(string message, UnityEngine.Object context)
        {
            if (Level <= DebugLevel.Log)
                Debug.Log(message, context);
        }

        public static void LogWarning(string message)
        {
            if (Level <= DebugLevel.Warning)
                Debug.LogWarning(message);
        }

        public static void LogWarning(Exception exception)
        {
            if (Level <= DebugLevel.Warning)
                Debug.LogWarning(exception);
        }

        public static void LogError(string message)
        {
            if (Level <= DebugLevel.Error)
                Debug.LogError(message);
        }

        public static void LogError(string message, UnityEngine.Object context)
        {
            if (Level <= DebugLevel.Error)
                Debug.LogError(message, context);
        }

        /// <summary>
        /// Only logs: the caller goes on after it.
        /// </summary>
        public static void LogException(Exception exception)
        {
            if (Level <= DebugLevel.Exception)
                Debug.LogException(exception);
        }
    }
}
