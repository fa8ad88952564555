/*
 * Singleton that loads the PvP settings from a Thrift binary file into its inherited fields. It
 * adds no lookups, and Prepare derives nothing.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameData;

namespace GameObj.Configs
{
    public class PvpDataCfgHelper : PvpCfgData , IBinCfgLoader
    {



        private static PvpDataCfgHelper instance= null;
        public static PvpDataCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new PvpDataCfgHelper();
                }
                return instance;
            }
        }



        public void Load()
        {
            BinCfgManager.Load("DataConfig/PvpDataCfg.bytes", this);
        }

        /// <summary>
        /// Read fills the inherited PvpCfgData fields from the protocol that BinCfgManager builds
        /// over the bytes.
        /// </summary>
        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes( )
        {
            TMemoryBuffer trans = new TMemoryBuffer( );
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer( );
        }

        public void Prepare()
        {

        }
    }
}
