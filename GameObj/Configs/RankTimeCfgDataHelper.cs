/*
 * Singleton that loads rank-time settings from a Thrift binary file into its inherited fields,
 * with no derived data.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class RankTimeCfgDataHelper : RankTimeDataCfg , IBinCfgLoader
    {



        
        private static RankTimeCfgDataHelper instance;

        public RankTimeCfgDataHelper()
        {
        }

        public static RankTimeCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new RankTimeCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/RankTimeCfg.bytes",this);
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        /// <summary>
        /// Serializes the current fields with TBinaryProtocol into a memory buffer and returns the
        /// buffer's contents.
        /// </summary>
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
    }
}
