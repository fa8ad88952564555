using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 系统消息: the texts of the system messages the server sends by id, read from
    /// DataConfig/ConstSystemCfg.bytes.
    /// </summary>
    public class ConstSystemCfgHelper : ConstSystemCfg , IBinCfgLoader
    {
        private static ConstSystemCfgHelper instance;
        public static ConstSystemCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new ConstSystemCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ConstSystemCfg.bytes", this );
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
        /// The text of a system message by its id, or null when the table has none.
        /// </summary>
        public string GetConstSystemMsg( int msgID )
        {
            string text = null;
            const_system_msgs_.TryGetValue( msgID, out text );
            return text;
        }

        public void Prepare()
        {
        }
    }
}
