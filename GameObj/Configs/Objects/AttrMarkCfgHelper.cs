/*
 * Holds the attribute-mark table in one lazily created shared instance and looks marks up by
 * attribute kind. Load passes this object to BinCfgManager with the file path, and OnDataLoaded
 * fills the inherited table fields by reading the given bytes as Thrift. ToBytes writes those
 * fields back out in Thrift binary form.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 属性评分: the marks of the base attributes, read from DataConfig/AttrMarkCfg.bytes.
    /// </summary>
    public class AttrMarkCfgHelper : AttrMarkCfg , IBinCfgLoader
    {
        private static AttrMarkCfgHelper instance;
        public static AttrMarkCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new AttrMarkCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/AttrMarkCfg.bytes", this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes()
        {
            // The buffer starts empty, so the returned bytes hold only this table.
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer();
        }

        /// <summary>
        /// The mark of an attribute kind (EAttributeKind), or null when it has none.
        /// </summary>
        public AttributeMarkData Get( sbyte kind )
        {
            AttributeMarkData data = null;
            // When the kind is absent, TryGetValue sets data to null, so callers get null instead
            // of an exception.
            attr_mark_datas_.TryGetValue( kind, out data );
            return data;
        }

        public void Prepare()
        {
        }
    }
}
