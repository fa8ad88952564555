/*
 * Holds the dungeon preset values as one lazily created shared object whose inherited Thrift
 * fields come from DataConfig/DungeonPresetCfg.bytes. Load hands the object to BinCfgManager for
 * that path, OnDataLoaded reads the given bytes through the protocol BinCfgManager builds, and
 * ToBytes writes the fields back out as Thrift binary.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 副本预设值配置, read from DataConfig/DungeonPresetCfg.bytes.
    /// </summary>
    public class DungeonPresetDataHelper : DungeonPresetValue , IBinCfgLoader
    {
        private static DungeonPresetDataHelper instance;
        public static DungeonPresetDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new DungeonPresetDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/DungeonPresetCfg.bytes", this );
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
        /// Nothing is built from this table after loading, so this step does no work.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
