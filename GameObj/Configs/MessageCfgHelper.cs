/*
 * Singleton lookup from an integer message or error ID to its text, read from a Thrift binary
 * file.
 */
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;

namespace GameObj.Configs
{
    public class MessageCfgHelper : MessageCfg , IBinCfgLoader
    {


        public MessageCfgHelper()
        {

        }

        private static MessageCfgHelper instance;
        public static MessageCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new MessageCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load(
                "DataConfig/MessageCfg.bytes", this );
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
        /// Checks the key before indexing, so an unknown ID never reaches the indexer. It then
        /// returns the four-letter string "null", not a null reference, which callers receive as
        /// ordinary text.
        /// </summary>
        public string Get( int errorid )
        {
            if ( messages_data_.ContainsKey( errorid ) )
            {
                return messages_data_[errorid];
            }

            return "null";
        }

        public void Prepare()
        {
           
        }
    }
}
