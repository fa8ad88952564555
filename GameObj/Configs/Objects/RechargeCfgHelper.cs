/*
 * Holds one shared RechargeCfg table. OnDataLoaded reads the given bytes into the inherited
 * fields, and ToBytes writes them back in Thrift binary form.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 充值配置, read from DataConfig/RechargeCfg.bytes.
    /// </summary>
    public class RechargeCfgHelper : RechargeCfg , IBinCfgLoader
    {
        private static RechargeCfgHelper instance;
        public static RechargeCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new RechargeCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/RechargeCfg.bytes", this );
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
        /// Empty: this table builds no derived lookup, so the inherited fields are its whole state.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
