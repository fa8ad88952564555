/*
 * Maps head ids to texture names from one shared HeadResCfg table. The table is read from bytes in
 * OnDataLoaded and can be written back by ToBytes. Get looks an id up in heads_ and turns a
 * missing id into an empty string.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 头像资源配置, read from DataConfig/HeadResCfg.bytes.
    /// </summary>
    public class HeadResCfgHelper : HeadResCfg , IBinCfgLoader
    {
        private static HeadResCfgHelper instance;
        public static HeadResCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new HeadResCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/HeadResCfg.bytes", this );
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
        /// The head texture name of an id; empty when the id has none.
        /// </summary>
        public string Get( int headID )
        {
            string name = null;
            // A missing id gives string.Empty instead of null, so callers can use the result
            // directly. An id configured with an empty name looks the same as a missing one.
            if ( !heads_.TryGetValue( headID, out name ) )
            {
                return string.Empty;
            }
            return name;
        }

        public void Prepare()
        {
        }
    }
}
