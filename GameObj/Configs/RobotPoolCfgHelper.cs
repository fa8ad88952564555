/*
 * Singleton that loads the robot pool configuration from a Thrift binary file into its inherited
 * fields; Prepare derives nothing.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameData;

namespace GameObj.Configs
{
    public class RobotPoolCfgHelper : RobotPool , IBinCfgLoader
    {



        private static RobotPoolCfgHelper instance = null;

        public static RobotPoolCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new RobotPoolCfgHelper( );
                }

                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/RobotPoolCfg.bytes",this);
        }

        /// <summary>
        /// Read fills the inherited RobotPool fields through the protocol from
        /// BinCfgManager.GetProtocol.
        /// </summary>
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
