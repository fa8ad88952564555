/*
 * Keeps one shared FateRelationCfg table and converts it between bytes and objects. Load hands the
 * data path and this loader to BinCfgManager, and OnDataLoaded reads the given bytes into the
 * inherited fields. ToBytes writes those fields back in Thrift binary form. FateType names what a
 * fate asks for.
 */
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// What a fate asks for: servants, equipment or talents.
    /// </summary>
    public enum FateType
    {
        /// <summary>
        /// Each member has an explicit number, so reordering the members leaves the values stored
        /// as 0, 1 and 2 unchanged.
        /// </summary>
        ServantFate = 0,
        EquipFate = 1,
        TalentFate = 2,
    }

    /// <summary>
    /// 情义配置, read from DataConfig/FateRelationCfg.bytes.
    /// </summary>
    public class FateRelationCfgDataHelper : FateRelationCfgData , IBinCfgLoader
    {
        /// <summary>
        /// Made lazily on the first read of Instance and shared after that.
        /// </summary>
        private static FateRelationCfgDataHelper instance;
        public static FateRelationCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new FateRelationCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/FateRelationCfg.bytes", this );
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

        public void Prepare()
        {
        }
    }
}
