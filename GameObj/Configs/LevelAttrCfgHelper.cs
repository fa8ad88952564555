/*
 * Singleton that loads per-level attribute data from a Thrift binary file and looks it up by
 * level.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameData;

namespace GameObj.Configs
{
    public class LevelAttrCfgHelper : LevelAttrCfg , IBinCfgLoader
    {



        private static LevelAttrCfgHelper instance = null;

        public static LevelAttrCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new LevelAttrCfgHelper( );
                }

                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load(
                "DataConfig/LevelAttrCfg.bytes", this );
        }

        /// <summary>
        /// Read fills the inherited LevelAttrCfg fields through the protocol BinCfgManager builds;
        /// Prepare derives nothing afterwards.
        /// </summary>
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

        public void Prepare()
        {
           
        }

        /// <summary>
        /// data starts as null and is returned as TryGetValue leaves it. The boolean result is
        /// ignored, so callers should check for null.
        /// </summary>
        public LevelAttrData Get( short level )
        {
            LevelAttrData data=null;
            this.data_.TryGetValue(level, out data);
            return data;
        }
    }
}
