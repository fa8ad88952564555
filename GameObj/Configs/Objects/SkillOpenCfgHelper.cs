/*
 * Holds one shared SkillOpenCfg table, read from bytes in OnDataLoaded and written back in Thrift
 * binary form by ToBytes. Get reads datas_ directly by op type.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 技能操作开启配置, read from DataConfig/SkillOpenCfg.bytes.
    /// </summary>
    public class SkillOpenCfgHelper : SkillOpenCfg , IBinCfgLoader
    {
        private static SkillOpenCfgHelper instance;
        public static SkillOpenCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SkillOpenCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SkillOpenCfg.bytes", this );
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
        /// The opening of an op type, or null when the op type has none.
        /// </summary>
        public SkillOpenCfgData Get( sbyte opType )
        {
            // Callers must handle a null result for an op type that is not configured.
            SkillOpenCfgData data = null;
            datas_.TryGetValue( opType, out data );
            return data;
        }

        public void Prepare()
        {
        }
    }
}
