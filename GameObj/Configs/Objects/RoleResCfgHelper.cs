/*
 * Maps model resource ids to RoleResCfgData through one shared RoleResCfg table. The table is read
 * from bytes in OnDataLoaded and written back by ToBytes, and Get reads res_datas_ directly.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 模型资源配置, read from DataConfig/RoleResCfg.bytes.
    /// </summary>
    public class RoleResCfgHelper : RoleResCfg , IBinCfgLoader
    {
        private static RoleResCfgHelper instance;
        public static RoleResCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new RoleResCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/RoleResCfg.bytes", this );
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
        /// The model of an id, or null.
        /// </summary>
        public RoleResCfgData Get( int resID )
        {
            // Callers must check for null, because an unconfigured id returns whatever TryGetValue
            // leaves here.
            RoleResCfgData data = null;
            res_datas_.TryGetValue( resID, out data );
            return data;
        }

        public void Prepare()
        {
        }
    }
}
