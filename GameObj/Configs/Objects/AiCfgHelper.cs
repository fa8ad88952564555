/*
 * Holds the AI table as one shared object filled from DataConfig/AiCfg.bytes through Thrift, and
 * looks up single AI entries in it. Load registers the object with BinCfgManager, OnDataLoaded
 * reads the bytes into the inherited fields, and ToBytes serialises them again. Get finds an entry
 * only once ai_datas_ has been filled.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// AI配置, read from DataConfig/AiCfg.bytes.
    /// </summary>
    public class AiCfgHelper : AiCfg , IBinCfgLoader
    {
        private static AiCfgHelper instance;
        public static AiCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new AiCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/AiCfg.bytes", this );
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
        /// An AI's config, or null.
        /// </summary>
        public AiCfgDataHelper Get( int aiID )
        {
            AiCfgData data = null;
            if ( !ai_datas_.TryGetValue( aiID, out data ) )
            {
                return null;
            }
            // Each successful call builds a new AiCfgDataHelper, so two calls for the same id give
            // different wrappers around the same data.
            return new AiCfgDataHelper( data );
        }

        public void Prepare()
        {
        }
    }
}
