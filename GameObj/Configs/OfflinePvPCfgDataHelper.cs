/*
 * Singleton for offline PvP settings read from a Thrift binary file, including rank-based titles.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameData;

namespace GameObj.Configs
{
    public class OfflinePvPCfgDataHelper : OfflinePvPCfg , IBinCfgLoader
    {



        private static OfflinePvPCfgDataHelper instance= null;
        public static OfflinePvPCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new OfflinePvPCfgDataHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the first title, in list order, whose inclusive min_rank_ to max_rank_ range
        /// holds rank, so overlapping ranges resolve to the earlier entry. Example: with ranges
        /// 1–10 and 11–50, rank 10 gets the first title and rank 11 the second. A rank in no range
        /// gets an empty string.
        /// </summary>
        public string GetRankTitle(int rank)
        {
            for (int i = 0; i < this.titles_.Count; i++)
            {
                if (rank >= this.titles_[i].min_rank_ && rank <= this.titles_[i].max_rank_)
                {
                    return this.titles_[i].title_;
                }
            }

            return string.Empty;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/OfflinePvPCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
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
