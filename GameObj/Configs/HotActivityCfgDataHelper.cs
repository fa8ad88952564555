/*
 * Singleton holder for the hot-activity configuration, read from a Thrift binary file and looked
 * up by integer key.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class HotActivityCfgDataHelper : HotActivityCfgData , IBinCfgLoader
    {
        
        private static HotActivityCfgDataHelper instance;

        public HotActivityCfgDataHelper ( )
        {

        }
        
        public static HotActivityCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new HotActivityCfgDataHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Any exception raised by the data_ lookup is swallowed and turned into null, so callers
        /// check for null rather than catch.
        /// </summary>
        public HotActivity Get( int key )
        {
            try
            {
                return this.data_[key];
            }
            catch
            {
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/HotActivityCfg.bytes",this);
        }

        /// <summary>
        /// Reads with TBinaryProtocol directly over the bytes instead of BinCfgManager.GetProtocol.
        /// ToBytes writes with the same protocol, so its output can be read back here.
        /// </summary>
        public void OnDataLoaded( byte[] byteBuff )
        {
            TMemoryBuffer trans = new TMemoryBuffer( byteBuff );
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Read( protocol );
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer();
        }

        /// <summary>
        /// Nothing is derived after loading.
        /// </summary>
        public void Prepare()
        {

        }
    }
}
