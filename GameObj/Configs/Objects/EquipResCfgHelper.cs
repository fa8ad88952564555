/*
 * Holds the equipment model path table as one shared object filled from
 * DataConfig/EquipResCfg.bytes through Thrift, and looks up the skin path of a model id in it.
 * Load registers the object with BinCfgManager, OnDataLoaded reads the bytes into the inherited
 * paths_ map, and ToBytes writes it back out as Thrift binary.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 装备模型路径配置, read from DataConfig/EquipResCfg.bytes.
    /// </summary>
    public class EquipResCfgHelper : EquipResCfg , IBinCfgLoader
    {
        private static EquipResCfgHelper instance;
        public static EquipResCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new EquipResCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/EquipResCfg.bytes", this );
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
        /// The skin path of an equipment model, or null.
        /// </summary>
        public string GetPath( int resID )
        {
            string path = null;
            // TryGetValue leaves path null on a miss, so an unknown model id gives null rather
            // than an exception.
            paths_.TryGetValue( resID, out path );
            return path;
        }

        public void Prepare()
        {
        }
    }
}
