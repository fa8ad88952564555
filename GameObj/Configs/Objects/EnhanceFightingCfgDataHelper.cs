/*
 * Holds the "get stronger" guide table as one lazily created shared object whose inherited Thrift
 * fields come from DataConfig/EnhanceFightingCfg.bytes. Load hands the object to BinCfgManager for
 * that path, OnDataLoaded reads the given bytes through the protocol BinCfgManager builds, and
 * ToBytes writes the fields back out as Thrift binary.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 我要变强配置, read from DataConfig/EnhanceFightingCfg.bytes.
    /// </summary>
    public class EnhanceFightingCfgDataHelper : EnhanceFightingCfgData , IBinCfgLoader
    {
        private static EnhanceFightingCfgDataHelper instance;
        public static EnhanceFightingCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    // The object is created on first access, and every later access returns that
                    // same object.
                    instance = new EnhanceFightingCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/EnhanceFightingCfg.bytes", this );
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
