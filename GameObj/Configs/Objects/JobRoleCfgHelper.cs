/*
 * Holds one shared JobRoleCfg table, read from bytes in OnDataLoaded and written back in Thrift
 * binary form by ToBytes. Get looks a job's role up in role_datas_.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 各职业的角色配置, read from DataConfig/JobRoleCfg.bytes.
    /// </summary>
    public class JobRoleCfgHelper : JobRoleCfg , IBinCfgLoader
    {
        private static JobRoleCfgHelper instance;
        public static JobRoleCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new JobRoleCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/JobRoleCfg.bytes", this );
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
        /// The role of a job, or null when the job has none.
        /// </summary>
        public RoleCfgData Get( sbyte job )
        {
            // Unlike JobAttrCfgHelper.Get, a missing job gets no default object here, so callers
            // must handle a null result.
            RoleCfgData data = null;
            role_datas_.TryGetValue( job, out data );
            return data;
        }

        public void Prepare()
        {
        }
    }
}
