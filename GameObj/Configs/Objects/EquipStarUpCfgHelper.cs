/*
 * Holds the equipment star-up table as one shared object filled from
 * DataConfig/EquipStarUpCfg.bytes through Thrift, and looks up the grade of a given star in it.
 * Load registers the object with BinCfgManager, OnDataLoaded reads the bytes into the inherited
 * datas_ map, and ToBytes writes it back out as Thrift binary.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 装备升星配置, read from DataConfig/EquipStarUpCfg.bytes.
    /// </summary>
    public class EquipStarUpCfgHelper : EquipStarUpCfg , IBinCfgLoader
    {
        private static EquipStarUpCfgHelper instance;
        public static EquipStarUpCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new EquipStarUpCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/EquipStarUpCfg.bytes", this );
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
        /// The star grade of a star, or null.
        /// </summary>
        public EquipStarUpData Get( short star )
        {
            EquipStarUpData data = null;
            // The key is the star value itself, not a list index. A star missing from datas_
            // leaves data null, and that null is what the caller gets.
            datas_.TryGetValue( star, out data );
            return data;
        }

        public void Prepare()
        {
        }
    }
}
