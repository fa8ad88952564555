using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// AI选择配置, read from DataConfig/AiSelectCfg.bytes.
    /// </summary>
    public class AiSelectCfgHelper : AiSelectCfg , IBinCfgLoader
    {
        private static AiSelectCfgHelper instance;
        public static AiSelectCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new AiSelectCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/AiSelectCfg.bytes", this );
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
        /// The AI of an opponent whose fight point is servantFightPoint against a player's
        /// playerFightPoint: that of the highest rate the two reach; 0 when none is configured.
        /// </summary>
        public int Get( int playerFightPoint, int servantFightPoint )
        {
            double rate = playerFightPoint <= 0 ? 1 : (double)servantFightPoint / playerFightPoint;
            int aiID = 0;
            for ( int i = 0 ; i < selects_.Count ; ++i )
            {
                if ( selects_[i].min_rate_ <= rate )
                {
                    aiID = selects_[i].ai_id_;
                }
            }
            return aiID;
        }

        public void Prepare()
        {
        }
    }
}
