/*
 * Holds one shared SecretCommodityCfg table. OnDataLoaded reads the given bytes into the inherited
 * fields, and ToBytes writes them back in Thrift binary form.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 神秘商店配置, read from DataConfig/SecretCommodityCfg.bytes.
    /// </summary>
    public class SecretCommodityCfgDataHelper : SecretCommodityCfg , IBinCfgLoader
    {
        private static SecretCommodityCfgDataHelper instance;
        public static SecretCommodityCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SecretCommodityCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SecretCommodityCfg.bytes", this );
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
        /// Empty because nothing is derived from this table after loading.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
