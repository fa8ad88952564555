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
        public bool tagServantFight;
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
        /// Marks a servant to set to fight: the bag holds servants and none of them fights.
        /// </summary>
        public void CheckServantFightConfig(LocalPlayer player)
        {
            ServantBagData bag = player.FullPlayerData.servant_bag_data_;
            useableData.tagServantFight = bag.items_.Count > 0 && bag.fight_servant_guid_.Count == 0;
        }

        /// <summary>
        /// Marks an unread mail: the player holds a mail not read yet.
        /// </summary>
        public void CheckEmailTag(LocalPlayer player)
        {
            useableData.tagEmail = player.FullPlayerData.email_datas_.Exists(e => e.be_read_ == 0);
        }

        /// <summary>
        /// Marks an open activity, or clears the mark.
        /// </summary>
        public void SetActivityFlag(bool open)
        {
            useableData.tagActivity = open;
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
