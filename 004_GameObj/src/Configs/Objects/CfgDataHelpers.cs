using System.Collections.Generic;

namespace GameObj.Configs
{
    /// <summary>
    /// An item class and, for equipment, its equipment part (null otherwise).
    /// </summary>
    public class ItemCfgDataHelper
    {
        public ItemCfgData data;
        public EquipCfgData equipData;

        public ItemCfgDataHelper( ItemCfgData data, EquipCfgData equipData )
        {
            this.data = data;
            this.equipData = equipData;
        }
    }

    /// <summary>
    /// A skill with its stages and its levels.
    /// </summary>
    public class SkillCfgDataHelper
    {
        public SkillCfgData data;
        public List<SkillStageDataHelper> stages = new List<SkillStageDataHelper>();

        public SkillCfgDataHelper( SkillCfgData data )
        {
            this.data = data;
            for ( int i = 0 ; i < data.stages_.Count ; ++i )
            {
                stages.Add( new SkillStageDataHelper( data.stages_[i] ) );
            }
        }

        /// <summary>
        /// The skill at a level, or null when that level isn't configured.
        /// </summary>
        public SkillLevelDataHelper GetLevelData( int level )
        {
            SkillLevelData levelData = null;
            if ( !data.levels_.TryGetValue( (short)level, out levelData ) )
            {
                return null;
            }
            return new SkillLevelDataHelper( levelData );
        }

        /// <summary>
        /// The time of all stages together (s).
        /// </summary>
        public double GetTotalTime()
        {
            double time = 0;
            for ( int i = 0 ; i < stages.Count ; ++i )
            {
                time += stages[i].data.time_;
            }
            return time;
        }
    }

    public class SkillStageDataHelper
    {
        public SkillStageData data;

        public SkillStageDataHelper( SkillStageData data )
        {
            this.data = data;
        }
    }

    public class SkillLevelDataHelper
    {
        public SkillLevelData data;

        public SkillLevelDataHelper( SkillLevelData data )
        {
            this.data = data;
        }
    }

    public class SceneCfgDataHelper
    {
        public SceneCfgData data;

        public SceneCfgDataHelper( SceneCfgData data )
        {
            this.data = data;
        }
    }

    /// <summary>
    /// A trap or teleporter: its config and its event scripts parsed once.
    /// </summary>
    public class TrapCfgHelper
    {
        public TrapCfgData data;
        public EventCall conditions;
        public EventCall events;
        public EventCall elseEvents;

        public TrapCfgHelper( TrapCfgData data )
        {
            this.data = data;
            conditions = EventParser.Instance.Parse( data.conditions_ );
            events = EventParser.Instance.Parse( data.events_ );
            elseEvents = EventParser.Instance.Parse( data.else_events_ );
        }
    }

    /// <summary>
    /// 本地模式设置: whether the game runs without a server, and where the local player starts
    /// then (scene, place and facing).
    /// </summary>
    public class LocalPlayerCfgHelper
    {
        private static LocalPlayerCfgHelper instance;
        public static LocalPlayerCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new LocalPlayerCfgHelper();
                }
                return instance;
            }
        }

        public bool localMode = false;
        public short localModeSceneNo = 0;
        public float x = 0;
        public float y = 0;
        public float direction = 0;
    }
}
