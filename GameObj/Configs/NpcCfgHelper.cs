using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    /// <summary>
    /// Shared helper over the NPC table: the NPC classes and the skill hurt rate by level.
    /// </summary>
    public class NpcCfgHelper : NpcCfg , IBinCfgLoader
    {
        private static NpcCfgHelper instance = null;

        public static NpcCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new NpcCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the table's own row, or null for an unconfigured class id. Copy it before
        /// changing it.
        /// </summary>
        public NpcClassData Get( short class_id )
        {
            NpcClassData data = null;
            npc_class_data_.TryGetValue( class_id, out data );
            return data;
        }

        /// <summary>
        /// The rate an NPC of that level scales its skill hurt by; 1 for an unconfigured level.
        /// </summary>
        public double GetNpcSkillHurtRate( short level )
        {
            double rate;
            if ( npc_skill_hurt_rate_.TryGetValue( level, out rate ) )
            {
                return rate;
            }
            return 1;
        }

        /// <summary>
        /// How an NPC's stats follow its level, or null when the fix id is not configured.
        /// </summary>
        public NpcAttrFixCfg GetNpcAttrFixData( int fixID )
        {
            NpcAttrFixCfg data = null;
            npc_attr_fix_.TryGetValue( fixID, out data );
            return data;
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/NpcCfg.bytes", this );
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
        }
    }
}
