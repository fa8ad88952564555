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
        public bool tagAchievementTask;
        public bool tagDailyTask;
        public bool tagEmperorTask;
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

        public void RefreshAchievementTaskTag(LocalPlayer player)
        {
            useableData.tagAchievementTask = HasFinishedTask(player.FullPlayerData.achievement_datas_);
        }

        public void RefreshDailyTaskTag(LocalPlayer player)
        {
            useableData.tagDailyTask = HasFinishedTask(player.FullPlayerData.daily_task_datas_);
        }

        public void RefreshEmperorTaskTag(LocalPlayer player)
        {
            useableData.tagEmperorTask = HasFinishedTask(player.FullPlayerData.emperor_task_datas_);
        }

        /// <summary>
        /// Whether a task of the kind is finished and waits to be delivered.
        /// </summary>
        private static bool HasFinishedTask(TaskInfo info)
        {
            foreach (System.Collections.Generic.KeyValuePair<short, TaskStateInfo> pair in info.task_states_)
            {
                if (pair.Value != null && pair.Value.state_ == 1)
                    return true;
            }
            return false;
        }
    }
}
