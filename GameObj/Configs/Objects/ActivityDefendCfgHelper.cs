/*
 * Holds the defence-activity table as one lazily created shared object whose inherited Thrift
 * fields come from DataConfig/ActivityDefendCfg.bytes. Load hands the object to BinCfgManager for
 * that path, OnDataLoaded reads the given bytes into it through the protocol BinCfgManager builds,
 * and ToBytes writes the current fields back out as Thrift binary.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 守城活动配置, read from DataConfig/ActivityDefendCfg.bytes.
    /// </summary>
    public class ActivityDefendCfgHelper : ActivityDefendData , IBinCfgLoader
    {
        private static ActivityDefendCfgHelper instance;
        public static ActivityDefendCfgHelper Instance
        {
            get
            {
                // The object is created on first access, and every later access returns that same
                // object.
                if ( instance == null )
                {
                    instance = new ActivityDefendCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ActivityDefendCfg.bytes", this );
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
