/*
 * Holds the buff table as one shared object filled from DataConfig/BuffCfg.bytes through Thrift,
 * and hands out buff entries with their levels wrapped. Load registers the object with
 * BinCfgManager, OnDataLoaded reads the bytes into the inherited buffs_ map, and ToBytes writes it
 * back out as Thrift binary.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 增益配置, read from DataConfig/BuffCfg.bytes.
    /// </summary>
    public class BuffCfgHelper : BuffCfg , IBinCfgLoader
    {
        private static BuffCfgHelper instance;
        public static BuffCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new BuffCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/BuffCfg.bytes", this );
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
        /// A buff's config, or null.
        /// </summary>
        public BuffCfgDataHelper Get( int classID )
        {
            BuffCfgData data = null;
            if ( !buffs_.TryGetValue( classID, out data ) )
            {
                return null;
            }
            // A new BuffCfgDataHelper is built on every call. Its constructor copies each level of
            // the buff into its own map, so that cost is paid on every lookup.
            return new BuffCfgDataHelper( data );
        }

        public void Prepare()
        {
        }
    }
}
