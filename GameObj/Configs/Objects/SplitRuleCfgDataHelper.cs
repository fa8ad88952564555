/*
 * Keeps the split-rule table as one shared object that loads from a Thrift binary file and can
 * serialize itself again. Load hands the file path and this object to BinCfgManager. OnDataLoaded
 * reads the bytes into the inherited fields through a protocol from BinCfgManager. ToBytes writes
 * those fields back through a binary protocol.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 拆解规则 (the yields of splitting), read from DataConfig/SplitRuleCfg.bytes.
    /// </summary>
    public class SplitRuleCfgDataHelper : SplitRuleCfg , IBinCfgLoader
    {
        /// <summary>
        /// Built lazily on the first Instance call, then reused for every later call.
        /// </summary>
        private static SplitRuleCfgDataHelper instance;
        public static SplitRuleCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SplitRuleCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SplitRuleCfg.bytes", this );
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
        /// Empty: no lookup is derived from the loaded table, so its fields are used as Read left
        /// them.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
