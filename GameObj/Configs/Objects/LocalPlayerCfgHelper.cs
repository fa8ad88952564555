/*
 * Loads the local-mode table into one shared instance. Prepare then copies its scene number,
 * position and direction into public fields for the rest of the game to read. localMode is not set
 * by loading or by Prepare.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 本地模式配置: whether the game runs without a server (the host sets localMode), and the local player it then starts with, read from DataConfig/LocalPlayerCfg.bytes.
    /// </summary>
    public class LocalPlayerCfgHelper : LocalPlayerCfg , IBinCfgLoader
    {
        private static LocalPlayerCfgHelper instance;
        public static LocalPlayerCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new LocalPlayerCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/LocalPlayerCfg.bytes", this );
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
        /// Stays false until other code assigns it.
        /// </summary>
        public bool localMode = false;
        public short localModeSceneNo = 0;
        public float x = 0;
        public float y = 0;
        public float direction = 0;

        /// <summary>
        /// Until this runs the four fields below hold 0. A reload needs Prepare again, or the
        /// fields keep the old values.
        /// </summary>
        public void Prepare()
        {
            localModeSceneNo = scene_no_;
            x = x_;
            y = y_;
            direction = direction_;
        }
    }
}
