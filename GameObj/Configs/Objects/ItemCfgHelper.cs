/*
 * Loads the ItemCfg table into one shared instance and pairs each item with its equipment entry.
 * After the bytes are read, Prepare walks items_ and builds an ItemCfgDataHelper for each key,
 * with the matching equips_ entry. Get then answers from Datas, so Prepare must run after loading
 * before lookups see any item.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 物品配置, read from DataConfig/ItemCfg.bytes.
    /// </summary>
    public class ItemCfgHelper : ItemCfg , IBinCfgLoader
    {
        private static ItemCfgHelper instance;
        public static ItemCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new ItemCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ItemCfg.bytes", this );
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
        /// Filled only by Prepare. Get reads only from here, never from items_.
        /// </summary>
        public Map<int, ItemCfgDataHelper> Datas = new Map<int, ItemCfgDataHelper>();

        /// <summary>
        /// An item class with its equipment part, or null.
        /// </summary>
        public ItemCfgDataHelper Get( int classID )
        {
            ItemCfgDataHelper data = null;
            Datas.TryGetValue( classID, out data );
            return data;
        }

        public void Prepare()
        {
            // Clearing first drops entries from an earlier load, so a key no longer in items_ does
            // not remain.
            Datas.Clear();
            var iter = items_.GetEnumerator();
            while ( iter.MoveNext() )
            {
                // An item with no entry in equips_ is still added; only its equipment part is left
                // unset.
                EquipCfgData equip = null;
                equips_.TryGetValue( iter.Current.Key, out equip );
                Datas[iter.Current.Key] = new ItemCfgDataHelper( iter.Current.Value, equip );
            }
        }
    }
}
