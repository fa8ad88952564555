namespace GameObj
{
    /// <summary>
    /// 可用提示: the marks that tell the player something is ready to use (a free recruit, an
    /// unread mail, an open activity).
    /// </summary>
    public class UseableData
    {
        public bool tagActivity;
        public bool tagEmail;
        public bool tagServantRcruitFree;
    }

    /// <summary>
    /// Keeps the local player's use marks.
    /// </summary>
    public class UseableDataManager
    {
        private static UseableDataManager instance;

        public static UseableDataManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UseableDataManager();
                }
                return instance;
            }
        }

        public UseableData useableData = new UseableData();
    }
}
