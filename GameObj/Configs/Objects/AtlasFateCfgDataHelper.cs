/*
 * Holds the atlas table as one shared object filled from DataConfig/AtlasFateCfg.bytes through
 * Thrift, and looks entries up by kind and class. Load registers the object with BinCfgManager,
 * OnDataLoaded reads the bytes into the inherited data_ map, and ToBytes writes the fields back
 * out as Thrift binary.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 图鉴配置, read from DataConfig/AtlasFateCfg.bytes.
    /// </summary>
    public class AtlasFateCfgDataHelper : AtlasHandBookFateCfgData , IBinCfgLoader
    {
        private static AtlasFateCfgDataHelper instance;
        public static AtlasFateCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new AtlasFateCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/AtlasFateCfg.bytes", this );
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
        /// The atlas entry of a kind (AtlasHandBookFateType) and class, or null.
        /// </summary>
        public AtlasHandBookFate Get( sbyte type, int classID )
        {
            Map<int, AtlasHandBookFate> entries = null;
            AtlasHandBookFate data = null;
            // The lookup has two levels: first the map of the kind, then the class entry inside
            // it. A miss at either level leaves data null, so null stands for both an unknown kind
            // and an unknown class.
            if ( data_.TryGetValue( type, out entries ) )
            {
                entries.TryGetValue( classID, out data );
            }
            return data;
        }

        public void Prepare()
        {
        }
    }
}
