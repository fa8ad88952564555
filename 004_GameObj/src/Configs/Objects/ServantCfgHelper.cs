using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 副将配置, read from DataConfig/ServantCfg.bytes.
    /// </summary>
    public class ServantCfgHelper : ServantCfg , IBinCfgLoader
    {
        private static ServantCfgHelper instance;
        public static ServantCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new ServantCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ServantCfg.bytes", this );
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
        /// A servant's role by role id, or null.
        /// </summary>
        public RoleCfgData GetRoleCfg( int roleID )
        {
            ServantRoleCfgData data = null;
            role_cfgs_.TryGetValue( roleID, out data );
            return data;
        }

        /// <summary>
        /// A servant class's attributes, or null.
        /// </summary>
        public ServantAttrCfg GetAttrCfg( int classID )
        {
            ServantAttrCfg data = null;
            attr_cfgs_.TryGetValue( classID, out data );
            return data;
        }

        /// <summary>
        /// The description and feature of a servant class, or null when the class has none.
        /// </summary>
        public ServantExtraDetail GetServantExtraDetail( int classID )
        {
            ServantAttrCfg cfg = GetAttrCfg( classID );
            return cfg != null ? cfg.extra_detail_ : null;
        }

        public void Prepare()
        {
        }
    }
}
