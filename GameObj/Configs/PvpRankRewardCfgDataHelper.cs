/*
 * Singleton that maps a PvP rank to the reward entry of the rank range containing it, read from a
 * Thrift binary file.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameData;

namespace GameObj.Configs
{
    public class PvpRankRewardCfgDataHelper : PvpRankRewardCfgData , IBinCfgLoader
    {



        private static PvpRankRewardCfgDataHelper instance= null;
        public static PvpRankRewardCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new PvpRankRewardCfgDataHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Scans in list order and returns the first entry whose inclusive range holds rank.
        /// Example: with ranges 1–3 and 4–10, rank 3 gets the first entry. When no range matches,
        /// it logs a message and returns null.
        /// </summary>
        public PvpRankRewardData Get( short rank )
        {
            for ( int i = 0; i < this.data_.Count; i++ )
            {
                if (rank>=this.data_[i].min_rank_ && rank <=this.data_[i].max_rank_)
                {
                    return this.data_[i];
                }
            }

            DebugHelper.Log("未配置此Pvp排名的奖励");
            return null;
        }
        public void Load()
        {
            BinCfgManager.Load("DataConfig/PvpRankRewardCfg.bytes",this);
        }

        /// <summary>
        /// Reads with TBinaryProtocol directly over the bytes; ToBytes writes the same format.
        /// </summary>
        public void OnDataLoaded( byte[] byteBuff )
        {
            TMemoryBuffer trans=new TMemoryBuffer(byteBuff);
            TBinaryProtocol protocol=new TBinaryProtocol(trans);
            this.Read(protocol);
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
