/*
 * Singleton lookup from a sound type to its path, read from a Thrift binary file.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class SoundCfgDataHelper : SoundCfg , IBinCfgLoader
    {



        

        /// <summary>
        /// Backing field for Instance, created on first access.
        /// </summary>
        private static SoundCfgDataHelper m_Instance = null;
        public SoundCfgDataHelper()
        {
        }

        /// <summary>
        /// Returns string.Empty for an unconfigured type, so callers test for an empty path rather
        /// than null.
        /// </summary>
        public string Get( sbyte type )
        {
            string path;
            if ( this.sounds_cfg_.TryGetValue(type,out path) )
            {
                return path;
            }

            return string.Empty;
        }

        public static SoundCfgDataHelper Instance
        {
            get
            {
                if ( m_Instance == null )
                {
                    m_Instance = new SoundCfgDataHelper();
                }
                return m_Instance;
            }

        }

        public void Load()
        {
            BinCfgManager.Load(
                 "DataConfig/SoundCfg.bytes" , this );
        }

        /// <summary>
        /// Reads with TBinaryProtocol directly over the bytes; ToBytes writes the same format, so
        /// its output can be read back here.
        /// </summary>
        public void OnDataLoaded( byte[] byteBuff )
        {
            TMemoryBuffer trans = new TMemoryBuffer( byteBuff );
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Read( protocol );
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
