using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 天赋配置, read from DataConfig/TalentCfg.bytes.
    /// </summary>
    public class TalentCfgHelper : TalentCfg , IBinCfgLoader
    {
        private static TalentCfgHelper instance;
        public static TalentCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new TalentCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/TalentCfg.bytes", this );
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
        /// A talent class, or null.
        /// </summary>
        public TalentCfgData Get( int id )
        {
            TalentCfgData data = null;
            talent_.TryGetValue( id, out data );
            return data;
        }

        /// <summary>
        /// A talent as an item to show (not one of the bag): its class and its level as the count.
        /// </summary>
        public ItemDataBase CreateTalentItemData( int classID, short level )
        {
            ItemDataBase item = new ItemDataBase();
            item.class_id_ = classID;
            item.count_ = level;
            return item;
        }

        public void Prepare()
        {
        }
    }
}
