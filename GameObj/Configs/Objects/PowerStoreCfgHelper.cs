/*
 * Holds one shared PowerStoreCfg table, read from bytes in OnDataLoaded and written back by
 * ToBytes. GetNextSkill performs a two-level lookup, first by skill id and then by store level.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 蓄力技能配置, read from DataConfig/PowerStoreCfg.bytes.
    /// </summary>
    public class PowerStoreCfgHelper : PowerStoreCfg , IBinCfgLoader
    {
        private static PowerStoreCfgHelper instance;
        public static PowerStoreCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new PowerStoreCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/PowerStoreCfg.bytes", this );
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
        /// The skill a power-store skill releases at a store level; 0 when none.
        /// </summary>
        public int GetNextSkill( int skillID, int level )
        {
            // Example: if next_skills_ maps skill 100 to {1: 101}, then (100, 1) gives 101. Both
            // (100, 2) and (200, 1) fall through to the initial 0.
            Map<int, int> levels = null;
            int next = 0;
            if ( next_skills_.TryGetValue( skillID, out levels ) )
            {
                // Reached only when the skill has a level map; otherwise next keeps 0.
                levels.TryGetValue( level, out next );
            }
            return next;
        }

        public void Prepare()
        {
        }
    }
}
