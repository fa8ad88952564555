/*
 * Loads the SkillCfg table into one shared instance. Prepare wraps every skill in skills_ in a
 * SkillCfgDataHelper, keyed by skill id, inside Datas. Get reads only Datas, so Prepare must
 * follow OnDataLoaded before any skill can be found.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 技能配置, read from DataConfig/SkillCfg.bytes.
    /// </summary>
    public class SkillCfgHelper : SkillCfg , IBinCfgLoader
    {
        private static SkillCfgHelper instance;
        public static SkillCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SkillCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SkillCfg.bytes", this );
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
        /// Filled by Prepare only. It stays empty before Prepare runs, even when skills_ is already
        /// loaded.
        /// </summary>
        public Map<int, SkillCfgDataHelper> Datas = new Map<int, SkillCfgDataHelper>();

        /// <summary>
        /// A skill with its stages and levels, or null.
        /// </summary>
        public SkillCfgDataHelper Get( int skillID )
        {
            SkillCfgDataHelper data = null;
            Datas.TryGetValue( skillID, out data );
            return data;
        }

        public void Prepare()
        {
            // Clearing first drops skills from an earlier load, so a skill removed from the table
            // is not found afterwards.
            Datas.Clear();
            var iter = skills_.GetEnumerator();
            while ( iter.MoveNext() )
            {
                // Assigning by key replaces an existing entry instead of throwing on a repeated
                // id.
                Datas[iter.Current.Key] = new SkillCfgDataHelper( iter.Current.Value );
            }
        }
    }
}
