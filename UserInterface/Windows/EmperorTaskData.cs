using UserInterface.Data;

namespace UserInterface.Windows
{
    /// <summary>
    /// An emperor task row: the task, the battle and kind of level its target mission stands in,
    /// its target text, the row's state and the reward it shows.
    /// </summary>
    public class EmperorTaskData
    {
        public TaskListData task_data;
        public int emperor_task_battle_index;
        public int emperor_task_battle_type;
        public short emperor_task_no;
        public string emperor_task_targetdesc = string.Empty;
        public EmperorTaskType emperor_task_type;
        public ItemCfgData reward_data;
    }
}
