/*
 * Gives the game one shared copy of the FateIntroductionCfg table. Load passes the data path and
 * this loader to BinCfgManager. OnDataLoaded reads the given bytes into the inherited fields, and
 * ToBytes writes them back out in Thrift binary form. Get looks a class id up in data_, and
 * Prepare has nothing to build.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 获取途径配置, read from DataConfig/FateIntroductionCfg.bytes.
    /// </summary>
    public class FateIntroductionCfgDataHelper : FateIntroductionCfgData , IBinCfgLoader
    {
        /// <summary>
        /// Created the first time Instance is read; every later read returns this same object.
        /// </summary>
        private static FateIntroductionCfgDataHelper instance;
        public static FateIntroductionCfgDataHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new FateIntroductionCfgDataHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/FateIntroductionCfg.bytes", this );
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
        /// The ways to obtain a class, or null.
        /// </summary>
        public System.Collections.Generic.List<FateIntroduction> Get( int classID )
        {
            // Whatever TryGetValue leaves here is returned unchanged, so callers must check for
            // null before iterating the list.
            System.Collections.Generic.List<FateIntroduction> data = null;
            data_.TryGetValue( classID, out data );
            return data;
        }

        public void Prepare()
        {
        }
    }
}
