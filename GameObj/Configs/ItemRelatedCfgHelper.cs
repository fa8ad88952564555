/*
 * Singleton that maps an item class ID to a related class ID, read from a Thrift binary file.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class ItemRelatedCfgHelper : ItemRelatedCfg,IBinCfgLoader
    {

        private static ItemRelatedCfgHelper instance;
        public ItemRelatedCfgHelper()
        {
        }

        public static ItemRelatedCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ItemRelatedCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns -1 when class_id_ has no entry, so a configured value of -1 cannot be told apart
        /// from a missing one.
        /// </summary>
        public int GetRelatedClassID(int class_id_)
        {
            int rel_class = -1;
            if (this.item_related_datas_.TryGetValue(class_id_ , out rel_class))
            {
                return rel_class;
            }
            return -1;
        }

        public void Load()
        {
            BinCfgManager.Load(
                "DataConfig/ItemRelatedCfg.bytes" , this );
        }

        /// <summary>
        /// Reads with TBinaryProtocol directly over the bytes; ToBytes writes the same format, so
        /// its output can be read back here.
        /// </summary>
        public void OnDataLoaded( byte[] byteBuff )
        {
            TMemoryBuffer trans = new TMemoryBuffer( byteBuff );
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Read( protocol );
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
    }
}
