/*
 * Holds one shared GlobalConstCfg table. OnDataLoaded reads the given bytes into the inherited
 * fields, and ToBytes writes them back in Thrift binary form. Load names the data path to
 * BinCfgManager.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 全局常量配置, read from DataConfig/GlobalConstCfg.bytes.
    /// </summary>
    public class GlobalConstCfgHelper : GlobalConstCfg , IBinCfgLoader
    {
        private static GlobalConstCfgHelper instance;
        public static GlobalConstCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new GlobalConstCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/GlobalConstCfg.bytes", this );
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
        /// Empty because this table builds no derived lookup; the inherited fields are all it
        /// keeps.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
