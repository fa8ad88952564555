/*
 * Keeps the split-doubling pool table as one shared object that fills itself from a Thrift binary
 * file and can turn itself back into bytes. Load names the file and passes this object as the
 * loader. OnDataLoaded parses the bytes it receives into the inherited fields. ToBytes runs the
 * reverse through the inherited Write.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 拆解翻倍池 (the featured equipments that split twice), read from DataConfig/SplitDoublePoolCfg.bytes.
    /// </summary>
    public class SplitDoublePoolCfgDataHelper : SplitDoublePoolCfg , IBinCfgLoader
    {
        /// <summary>
        /// Created on the first Instance access and kept from then on; nothing here replaces or
        /// clears it.
        /// </summary>
        private static SplitDoublePoolCfgDataHelper instance;
        public static SplitDoublePoolCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SplitDoublePoolCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SplitDoublePoolCfg.bytes", this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        /// <summary>
        /// Write fills the memory buffer, and the buffer's contents are returned, so the output
        /// holds whatever the fields hold now.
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
