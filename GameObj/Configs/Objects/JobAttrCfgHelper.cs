/*
 * Holds one shared JobAttrCfg table, read from bytes in OnDataLoaded and written back in Thrift
 * binary form by ToBytes. Get looks a job up in job_attrs_ and never returns null.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 职业属性配置, read from DataConfig/JobAttrCfg.bytes.
    /// </summary>
    public class JobAttrCfgHelper : JobAttrCfg , IBinCfgLoader
    {
        private static JobAttrCfgHelper instance;
        public static JobAttrCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new JobAttrCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/JobAttrCfg.bytes", this );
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
        /// The attributes of a job; a job with none has the defaults.
        /// </summary>
        public JobAttrCfgData Get( sbyte job )
        {
            JobAttrCfgData data = null;
            // An unknown job gets a new JobAttrCfgData on every call. The object is not stored in
            // job_attrs_, so changes made to it are lost.
            if ( !job_attrs_.TryGetValue( job, out data ) )
            {
                data = new JobAttrCfgData();
            }
            return data;
        }

        public void Prepare()
        {
        }
    }
}
