/*
 * Singleton that loads the sensitive word list from a Thrift binary file into its
 * SensitiveWordsFactory base.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class SensitiveWordsCfgDataHelper : SensitiveWordsFactory , IBinCfgLoader
    {


        private static SensitiveWordsCfgDataHelper instance;

        public SensitiveWordsCfgDataHelper()
        {
        }

        public static SensitiveWordsCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SensitiveWordsCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/SensitiveWords.bytes",this);
        }

        /// <summary>
        /// new hides a same-named member inherited from SensitiveWordsFactory, so a call through a
        /// SensitiveWordsFactory reference runs the base version instead of this one.
        /// </summary>
        new public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        /// <summary>
        /// Hides the inherited ToBytes in the same way.
        /// </summary>
        new public byte[] ToBytes()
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
