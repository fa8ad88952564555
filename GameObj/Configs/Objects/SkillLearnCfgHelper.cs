/*
 * Holds one shared SkillLearnCfg table, read from bytes in OnDataLoaded and written back in Thrift
 * binary form by ToBytes. Get reads learns_ directly by skill id.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 技能学习配置, read from DataConfig/SkillLearnCfg.bytes.
    /// </summary>
    public class SkillLearnCfgHelper : SkillLearnCfg , IBinCfgLoader
    {
        private static SkillLearnCfgHelper instance;
        public static SkillLearnCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SkillLearnCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SkillLearnCfg.bytes", this );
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
        /// A learnable skill's growth, or null.
        /// </summary>
        public SkillLearnCfgData Get( int skillID )
        {
            // No default object is made, so callers must check for null when the skill cannot be
            // learned.
            SkillLearnCfgData data = null;
            learns_.TryGetValue( skillID, out data );
            return data;
        }

        public void Prepare()
        {
        }
    }
}
