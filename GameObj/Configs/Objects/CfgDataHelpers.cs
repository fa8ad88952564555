using System.Collections.Generic;
using CoreSystem.Basis;
using GameCommon;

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
            return new SkillLevelDataHelper( levelData, stages );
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

    /// <summary>
    /// A skill stage, the event script it runs on each enemy it hits and the one it runs when it
    /// starts.
    /// </summary>
    public class SkillStageDataHelper
    {
        public SkillStageData data;
        public EventCall hitEvents;
        public EventCall events;

        public SkillStageDataHelper( SkillStageData data )
        {
            this.data = data;
            hitEvents = EventParser.Instance.Parse( data.hit_events_ );
            events = EventParser.Instance.Parse( data.events_ );
        }
    }

    /// <summary>
    /// A skill at a level, with the skill's stages.
    /// </summary>
    public class SkillLevelDataHelper
    {
        public SkillLevelData data;
        private List<SkillStageDataHelper> stages;

        public SkillLevelDataHelper( SkillLevelData data, List<SkillStageDataHelper> stages )
        {
            this.data = data;
            this.stages = stages;
        }

        /// <summary>
        /// A stage by index (from 0), or null.
        /// </summary>
        public SkillStageDataHelper GetStage( int index )
        {
            return index >= 0 && index < stages.Count ? stages[index] : null;
        }
    }

    /// <summary>
    /// Lookups on a role's config.
    /// </summary>
    public static class RoleCfgDataHelper
    {
        /// <summary>
        /// The skill a role plays on an op, or 0.
        /// </summary>
        public static int GetOpSkill( RoleCfgData role, SkillOpTypes opType )
        {
            for ( int i = 0 ; i < role.skill_datas_.Count ; ++i )
            {
                if ( role.skill_datas_[i].op_type_ == (sbyte)opType )
                {
                    return role.skill_datas_[i].id_;
                }
            }
            return 0;
        }
    }

    public class BuffCfgDataHelper
    {
        public BuffCfgData data;

        /// <summary>
        /// The buff's levels by level.
        /// </summary>
        public Map<int, BuffLevelCfgDataHelper> levelsData = new Map<int, BuffLevelCfgDataHelper>();

        public BuffCfgDataHelper( BuffCfgData data )
        {
            this.data = data;
            foreach ( KeyValuePair<int, BuffLevelCfgData> level in data.levels_ )
            {
                levelsData[level.Key] = new BuffLevelCfgDataHelper( level.Value );
            }
        }
    }

    /// <summary>
    /// A level of a buff.
    /// </summary>
    public class BuffLevelCfgDataHelper
    {
        public BuffLevelCfgData data;

        public BuffLevelCfgDataHelper( BuffLevelCfgData data )
        {
            this.data = data;
        }
    }

    /// <summary>
    /// A scene's config with its spawns, traps and mission prepared.
    /// </summary>
    public class SceneCfgDataHelper
    {
        public SceneCfgData data;
        public Map<short, NpcSpawnCfg> npcSpawns;
        public Map<int, TrapCfgHelper> trapCfgs = new Map<int, TrapCfgHelper>();
        public MissionCfgDataHelper missionCfg;

        public SceneCfgDataHelper( SceneCfgData data )
        {
            this.data = data;
            npcSpawns = data.npc_spawns_;
            for ( int i = 0 ; i < data.traps_.Count ; ++i )
            {
                trapCfgs[i] = new TrapCfgHelper( data.traps_[i] );
            }
            if ( data.mission_.stages_.Count > 0 )
            {
                missionCfg = new MissionCfgDataHelper( data.mission_ );
            }
        }

        /// <summary>
        /// The spawn point of an index (from 1), or null.
        /// </summary>
        public SpawnPointCfg GetSpawnPointCfg( int index )
        {
            List<SpawnPointCfg> points = data.entry_cfg_.spawn_point_data_;
            if ( index < 1 || index > points.Count )
            {
                return null;
            }
            return points[index - 1];
        }

        /// <summary>
        /// The NPC spawns of a batch, in spawn-point order.
        /// </summary>
        public List<NpcSpawnCfg> GetBatch( int batchID )
        {
            List<NpcSpawnCfg> batch = new List<NpcSpawnCfg>();
            npcSpawns.Begin();
            while ( npcSpawns.Next() )
            {
                if ( npcSpawns.Value.batch_id_ == batchID )
                {
                    batch.Add( npcSpawns.Value );
                }
            }
            return batch;
        }
    }

    /// <summary>
    /// A trigger: its conditions and events parsed once.
    /// </summary>
    public class TriggerInfoHelper
    {
        public EventCall conditions;
        public EventCall events;

        public TriggerInfoHelper( TriggerInfo data )
        {
            conditions = EventParser.Instance.Parse( data.conditions_ );
            events = EventParser.Instance.Parse( data.events_ );
        }
    }

    /// <summary>
    /// A mission stage with its scripts parsed.
    /// </summary>
    public class MissionStageCfgHelper
    {
        public MissionStageCfg data;
        public EventCall enterEvents;
        public EventCall leaveEvents;
        public List<TriggerInfoHelper> triggers = new List<TriggerInfoHelper>();

        public MissionStageCfgHelper( MissionStageCfg data )
        {
            this.data = data;
            enterEvents = EventParser.Instance.Parse( data.enter_events_ );
            leaveEvents = EventParser.Instance.Parse( data.leave_events_ );
            for ( int i = 0 ; i < data.triggers_.Count ; ++i )
            {
                triggers.Add( new TriggerInfoHelper( data.triggers_[i] ) );
            }
        }
    }

    /// <summary>
    /// A mission: its global triggers and its stages by number.
    /// </summary>
    public class MissionCfgDataHelper
    {
        public List<TriggerInfoHelper> globalTriggers = new List<TriggerInfoHelper>();
        public Map<int, MissionStageCfgHelper> stages = new Map<int, MissionStageCfgHelper>();

        public MissionCfgDataHelper( MissionCfg data )
        {
            for ( int i = 0 ; i < data.global_triggers_.Count ; ++i )
            {
                globalTriggers.Add( new TriggerInfoHelper( data.global_triggers_[i] ) );
            }
            for ( int i = 0 ; i < data.stages_.Count ; ++i )
            {
                stages[data.stages_[i].stage_no_] = new MissionStageCfgHelper( data.stages_[i] );
            }
        }
    }

    public class AiCfgDataHelper
    {
        public AiCfgData data;

        public AiCfgDataHelper( AiCfgData data )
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

}
