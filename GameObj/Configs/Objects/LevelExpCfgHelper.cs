using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 等级经验配置, read from DataConfig/LevelExpCfg.bytes.
    /// </summary>
    public class LevelExpCfgHelper : LevelExpCfg , IBinCfgLoader
    {
        private static LevelExpCfgHelper instance;
        public static LevelExpCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new LevelExpCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/LevelExpCfg.bytes", this );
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
        /// The experience a servant needs in all from level 1 to the level: the sum of its
        /// quality's experience of each level below it.
        /// </summary>
        public long GetServantAllExpFromLevel( short level, ServantItemData servant )
        {
            sbyte quality = ServantCfgHelper.Instance.GetAttrCfg( servant.class_id_ ).quality_;
            long exp = 0;
            for ( short i = 1 ; i < level ; i++ )
            {
                LevelExpCfgData data = null;
                long need = 0;
                if ( data_.TryGetValue( i, out data ) && data.servant_exp_.TryGetValue( quality, out need ) )
                {
                    exp += need;
                }
            }
            return exp;
        }

        /// <summary>
        /// The experience the servant needs to pass its level: its quality's experience of that
        /// level.
        /// </summary>
        public long GetServantExp( ServantItemData servant )
        {
            sbyte quality = ServantCfgHelper.Instance.GetAttrCfg( servant.class_id_ ).quality_;
            return data_[servant.level_].servant_exp_[quality];
        }

        public void Prepare()
        {
        }
    }
}
