/*
 * Holds the hegemony mode configuration read from a Thrift binary file, and turns its building
 * entries into spawn settings and NPC stats. Load passes the file path and this object to
 * BinCfgManager. OnDataLoaded fills the inherited fields through Read. Prepare then builds a
 * condition helper for each key of base_camp_, so it is only useful after the data has been read.
 * GetBuildSpawn and GenBuildNpc both read building entries from the shared Instance. GenBuildNpc
 * combines an NPC class template with the attack, defence and health of the chosen building level.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class HegemonyCfgHelper : HegemonyCfg , IBinCfgLoader
    {
        /// <summary>
        /// Condition helpers under the same keys as base_camp_.data_; empty until Prepare runs.
        /// </summary>
        public Map<sbyte, TrainingConditionCfgDataHelper> ConditionCfgDataHepers = new Map<sbyte, TrainingConditionCfgDataHelper>();



        private static HegemonyCfgHelper instance = null;
        /// <summary>
        /// Created on first access and then shared by every caller.
        /// </summary>
        public static HegemonyCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new HegemonyCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/HegemonyCfg.bytes", this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        /// <summary>
        /// level is used as the index into the building's level_data_ with no check of its own.
        /// </summary>
        public BuildProduceData GetLevelData( HegemonyBuildCfgData build , short level )
        {
            return build.level_data_[level];
        }

        public NpcSpawnCfg GetBuildSpawn( sbyte build )
        {
            // Reads from the shared Instance, not from this object, so a separately constructed
            // helper still gets the singleton's buildings.
            HegemonyBuildCfgData cfg = Instance.build_data_[build];
            NpcSpawnCfg spawn = new NpcSpawnCfg();
            spawn.ai_id_ = cfg.ai_id_;
            spawn.class_id_ = cfg.build_class_id_;

            HegemonyNpcGenCfgData gen = cfg.build_gen_;
            spawn.batch_id_ = gen.batch_id_;
            spawn.camp_ = gen.camp_;
            // org_id_ records the building key itself.
            spawn.org_id_ = build;
            spawn.direction_ = gen.direction_;
            spawn.pos_.Clone( gen.pos_ );

            return spawn;
        }

        public List<NpcSpawnCfg> GenNpcSpawnCfg( List<HegemonyNpcGenCfgData> npcs_gen , short level )
        {
            List<NpcSpawnCfg> npcs = new List<NpcSpawnCfg>();
            // Makes one spawn entry per generator entry, all at the given level; ai_id_ and
            // class_id_ are not set here.
            for ( int i = 0 ; i < npcs_gen.Count ; i++ )
            {
                HegemonyNpcGenCfgData gen = npcs_gen[i];
                NpcSpawnCfg npc = new NpcSpawnCfg();
                npc.level_ = level;
                npc.batch_id_ = gen.batch_id_;
                npc.camp_ = gen.camp_;
                npc.pos_.Clone( gen.pos_ );
                npc.direction_ = gen.direction_;
                npcs.Add( npc );
            }
            return npcs;
        }

        public NpcClassData GenBuildNpc( sbyte build , short level )
        {
            HegemonyBuildCfgData cfg = Instance.build_data_[build];
            NpcClassData npc = new NpcClassData( NpcCfgHelper.Instance.Get( cfg.build_class_id_ ) );
            BuildProduceData bpd = GetLevelData( cfg , level );

            int attak;
            // A level with no Attack entry gets 0 attack; Defence and Health below fall back to 0
            // the same way.
            if ( !bpd.build_attr_.TryGetValue( (sbyte)GameData.BuildCampData.BuildCampAttrType.Attack , out attak ) )
            {
                attak = 0;
            }

            npc.atk_ = attak;

            int def;
            if ( !bpd.build_attr_.TryGetValue( (sbyte)GameData.BuildCampData.BuildCampAttrType.Defence , out def ) )
            {
                def = 0;
            }

            npc.def_ = def;

            int hp;
            if ( !bpd.build_attr_.TryGetValue( (sbyte)GameData.BuildCampData.BuildCampAttrType.Health , out hp ) )
            {
                hp = 0;
            }
            npc.max_hp_ = hp;
            // Current hp starts equal to the maximum, so the building NPC begins at full health.
            // Example: a Health value of 500 gives max_hp_ 500 and hp_ 500.
            npc.hp_ = npc.max_hp_;

            return npc;
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer();
        }

        public void Prepare()
        {
            Map<sbyte, TrainingConditionCfgData>.Enumerator conditer = this.base_camp_.data_.GetEnumerator();
            while ( conditer.MoveNext() )
            {
                // Each helper is prepared before it is stored.
                TrainingConditionCfgDataHelper helper = new TrainingConditionCfgDataHelper( conditer.Current.Value ); helper.Prepare();
                // Uses the indexer rather than Add, so calling Prepare again replaces the helpers
                // for existing keys.
                ConditionCfgDataHepers[conditer.Current.Key] = helper;
            }
        }
    }


}
