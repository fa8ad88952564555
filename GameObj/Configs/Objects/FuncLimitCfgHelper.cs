using CoreSystem.Basis;
using GameCommon;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 功能开放限制配置, read from DataConfig/FuncLimitCfg.bytes.
    /// </summary>
    public class FuncLimitCfgHelper : FuncLimitCfg , IBinCfgLoader
    {
        private static FuncLimitCfgHelper instance;
        public static FuncLimitCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new FuncLimitCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/FuncLimitCfg.bytes", this );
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
        /// The limit of a game function, or null when it has none.
        /// </summary>
        public FuncLimitData Get( int functionType )
        {
            FuncLimitData data = null;
            limits_.TryGetValue( functionType, out data );
            return data;
        }

        /// <summary>
        /// The value a game function's limit asks for, as text; empty when it has none.
        /// </summary>
        public string GetVauleText( GameFunctionTypes functionType )
        {
            FuncLimitData data = Get( (int)functionType );
            return data == null ? string.Empty : data.value_.ToString();
        }

        public void Prepare()
        {
        }
    }
}
