using GameObj.Configs;

namespace UserInterface.Data
{
    /// <summary>
    /// A task row of a task list: its id and state (-1 delivered, 0 going, 1 finished), its config
    /// (null when the table has none) and the target text of each condition.
    /// </summary>
    public class TaskListData
    {
        public short id_;
        public sbyte state_;
        public TaskDataHelper data_;
        public string[] target_;

        public TaskListData(TaskStateInfo info)
        {
            id_ = info.task_id_;
            state_ = info.state_;
            data_ = TaskCfgHelper.Instance.Get(id_);
            int count = data_ != null && data_.conditions.Count > 0 ? data_.conditions.Count : 1;
            target_ = new string[count];
        }
    }
}
