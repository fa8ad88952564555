/*
 * Turns the chapter table, filled from DataConfig/ChapterCfg.bytes through Thrift, into two
 * lookups: a flat list of every battle and, for each scene of a normal or elite level, the battle
 * it belongs to. Load registers the shared object with BinCfgManager, and OnDataLoaded reads the
 * bytes into the inherited chapters_data_. Prepare has to run after that, because both derived
 * collections stay empty or stale until it rebuilds them.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// Where a mission scene stands: the battle (its index in battleList and its battle id) and
    /// the kind of level.
    /// </summary>
    public class MissionBattleData
    {
        /// <summary>
        /// This is the battle's position in ChapterCfgHelper.battleList, so its BattleCfgData can
        /// be fetched without a search.
        /// </summary>
        public int battle_index;
        public sbyte battle_no_;
        public BattleLevelTypes types_;
    }

    /// <summary>
    /// 章节配置, read from DataConfig/ChapterCfg.bytes: the chapters with their battles, and, made
    /// from them, the battles in order and the battle of each mission scene.
    /// </summary>
    public class ChapterCfgHelper : ChapterCfg , IBinCfgLoader
    {
        private static ChapterCfgHelper instance;
        public static ChapterCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new ChapterCfgHelper();
                }
                return instance;
            }
        }

        public List<BattleCfgData> battleList = new List<BattleCfgData>();

        /// <summary>
        /// Maps each mission scene id to its battle; Prepare fills it.
        /// </summary>
        public Map<short, MissionBattleData> missiondataList = new Map<short, MissionBattleData>();

        /// <summary>
        /// The chapters by id.
        /// </summary>
        public Map<sbyte, ChapterCfgData> ChaptersData
        {
            get { return chapters_data_; }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ChapterCfg.bytes", this );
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

        public void Prepare()
        {
            // Clearing first lets Prepare run again after a reload without adding every battle and
            // scene twice.
            battleList.Clear();
            missiondataList.Clear();
            foreach ( KeyValuePair<sbyte, ChapterCfgData> chapter in chapters_data_ )
            {
                foreach ( KeyValuePair<sbyte, BattleCfgData> battle in chapter.Value.battles_data_ )
                {
                    // The index is read before the Add, so it is the slot the battle lands in.
                    // With two battles seen, the first gets 0 and the second gets 1.
                    int index = battleList.Count;
                    battleList.Add( battle.Value );
                    AddMissions( battle.Value.normal_level_, index, battle.Value.battle_id_, BattleLevelTypes.NORMAL );
                    // Elite levels are added after normal ones, so a scene id listed in both keeps
                    // the elite entry. Across battles, the battle seen last wins.
                    AddMissions( battle.Value.elite_level_, index, battle.Value.battle_id_, BattleLevelTypes.ELITE );
                }
            }
        }

        private void AddMissions( List<SceneInfoCfgData> levels, int index, sbyte battleID, BattleLevelTypes type )
        {
            for ( int i = 0 ; i < levels.Count ; ++i )
            {
                MissionBattleData data = new MissionBattleData();
                data.battle_index = index;
                data.battle_no_ = battleID;
                data.types_ = type;
                missiondataList[levels[i].scene_id_] = data;
            }
        }
    }
}
