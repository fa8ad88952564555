using CoreSystem.Assistant;

namespace GameCommon.Log
{
    /// <summary>
    /// The game's info log: each line goes to the console through DebugHelper.
    /// </summary>
    public class LogManager
    {
        public static LogManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LogManager();
                }
                return instance;
            }
        }
        private static LogManager instance;

        public void LogInfo(string message)
        {
            DebugHelper.Log(message);
        }
    }
}
