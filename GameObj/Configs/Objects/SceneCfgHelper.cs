/*
 * Loads the SceneCfg table into one shared instance. Prepare wraps each entry of scenes_ in a
 * SceneCfgDataHelper, keyed by scene number, inside Datas. Get answers only from Datas, so lookups
 * find nothing until Prepare has run after loading.
 */
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 场景配置, read from DataConfig/SceneCfg.bytes.
    /// </summary>
    public class SceneCfgHelper : SceneCfg , IBinCfgLoader
    {
        private static SceneCfgHelper instance;
        public static SceneCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SceneCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SceneCfg.bytes", this );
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
        /// Rebuilt by each Prepare and read by Get.
        /// </summary>
        public Map<short, SceneCfgDataHelper> Datas = new Map<short, SceneCfgDataHelper>();

        /// <summary>
        /// A scene's config, or null.
        /// </summary>
        public SceneCfgDataHelper Get( short sceneNo )
        {
            SceneCfgDataHelper data = null;
            Datas.TryGetValue( sceneNo, out data );
            return data;
        }

        public void Prepare()
        {
            // Clearing first keeps scenes from an earlier load from lingering after a reload.
            Datas.Clear();
            var iter = scenes_.GetEnumerator();
            while ( iter.MoveNext() )
            {
                // Indexing by key overwrites any entry with the same scene number rather than
                // throwing.
                Datas[iter.Current.Key] = new SceneCfgDataHelper( iter.Current.Value );
            }
        }
    }
}
