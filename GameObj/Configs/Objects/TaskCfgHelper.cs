using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// The kinds of task condition.
    /// </summary>
    public enum TaskConditionType
    {
        TASK_PASS_MISSION = 1,
    }

    /// <summary>
    /// One condition of a task, by its type.
    /// </summary>
    public class TaskCondition
    {
        public TaskConditionType type;

        public TaskCondition( TaskConditionType type )
        {
            this.type = type;
        }
    }

    /// <summary>
    /// 通关条件: pass the mission of a scene.
    /// </summary>
    public class TCPassMission : TaskCondition
    {
        public TaskConditionData data;

        public TCPassMission( TaskConditionData data )
            : base( TaskConditionType.TASK_PASS_MISSION )
        {
            this.data = data;
        }
    }

    /// <summary>
    /// One rewarded item, servant or covenant, with the condition (an event script) that must hold
    /// for it to be given; null when none.
    /// </summary>
    public class TaskRewardItemHelper
    {
        public TaskRewardItem rewardItem;
        public EventCall condition;

        public TaskRewardItemHelper( TaskRewardItem rewardItem )
        {
            this.rewardItem = rewardItem;
        }
    }

    /// <summary>
    /// A task's rewarded items, servants and covenants.
    /// </summary>
    public class TaskRewardHelper
    {
        public List<TaskRewardItemHelper> items_ = new List<TaskRewardItemHelper>();
        public List<TaskRewardItemHelper> servants_ = new List<TaskRewardItemHelper>();
        public List<TaskRewardItemHelper> covenants_ = new List<TaskRewardItemHelper>();

        public TaskRewardHelper( TaskReward reward )
        {
            for ( int i = 0 ; i < reward.items_.Count ; ++i )
                items_.Add( new TaskRewardItemHelper( reward.items_[i] ) );
            for ( int i = 0 ; i < reward.servants_.Count ; ++i )
                servants_.Add( new TaskRewardItemHelper( reward.servants_[i] ) );
            for ( int i = 0 ; i < reward.covenants_.Count ; ++i )
                covenants_.Add( new TaskRewardItemHelper( reward.covenants_[i] ) );
        }
    }

    /// <summary>
    /// A task with its conditions and reward.
    /// </summary>
    public class TaskDataHelper
    {
        public TaskCfgData data;
        public List<TaskCondition> conditions = new List<TaskCondition>();
        public TaskRewardHelper rewards;

        public TaskDataHelper( TaskCfgData data )
        {
            this.data = data;
            for ( int i = 0 ; i < data.conditions_.Count ; ++i )
            {
                TaskConditionData cond = data.conditions_[i];
                if ( (TaskConditionType)cond.type_ == TaskConditionType.TASK_PASS_MISSION )
                    conditions.Add( new TCPassMission( cond ) );
                else
                    conditions.Add( new TaskCondition( (TaskConditionType)cond.type_ ) );
            }
            rewards = new TaskRewardHelper( data.rewards_ );
        }
    }

    /// <summary>
    /// 任务配置, read from DataConfig/TaskCfg.bytes.
    /// </summary>
    public class TaskCfgHelper : TaskCfg , IBinCfgLoader
    {
        private static TaskCfgHelper instance;
        public static TaskCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new TaskCfgHelper();
                }
                return instance;
            }
        }

        private Map<short, TaskDataHelper> helpers = new Map<short, TaskDataHelper>();

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/TaskCfg.bytes", this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer();
        }

        /// <summary>
        /// Every configured task.
        /// </summary>
        public IEnumerable<TaskDataHelper> GetAll()
        {
            return helpers.Values;
        }

        /// <summary>
        /// A task by id, or null when the table has none.
        /// </summary>
        public TaskDataHelper Get( short taskID )
        {
            TaskDataHelper data = null;
            helpers.TryGetValue( taskID, out data );
            return data;
        }

        public void Prepare()
        {
            helpers.Clear();
            foreach ( KeyValuePair<short, TaskCfgData> pair in tasks_ )
                helpers[pair.Key] = new TaskDataHelper( pair.Value );
        }
    }
}
