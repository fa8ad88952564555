/*
 * Keeps the VIP level-up table as one lazily created shared object. Load passes the file path and
 * this object to BinCfgManager, and OnDataLoaded reads bytes into the inherited fields. ToBytes
 * serializes the same fields with a binary protocol into a memory buffer.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// VIP等级配置, read from DataConfig/VipLevelUpCfg.bytes.
    /// </summary>
    public class VipLevelUpCfgHelper : VipLevelUpCfg , IBinCfgLoader
    {
        private static VipLevelUpCfgHelper instance;
        public static VipLevelUpCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new VipLevelUpCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/VipLevelUpCfg.bytes", this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        /// <summary>
        /// Reverses OnDataLoaded: Read on this method's output restores the same field values.
        /// </summary>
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
