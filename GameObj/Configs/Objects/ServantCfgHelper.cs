using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 副将配置, read from DataConfig/ServantCfg.bytes.
    /// </summary>
    public class ServantCfgHelper : ServantCfg , IBinCfgLoader
    {
        private static ServantCfgHelper instance;
        public static ServantCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new ServantCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ServantCfg.bytes", this );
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
        /// A servant's role by role id, or null.
        /// </summary>
        public RoleCfgData GetRoleCfg( int roleID )
        {
            ServantRoleCfgData data = null;
            role_cfgs_.TryGetValue( roleID, out data );
            return data;
        }

        /// <summary>
        /// A servant class's attributes, or null.
        /// </summary>
        public ServantAttrCfg GetAttrCfg( int classID )
        {
            ServantAttrCfg data = null;
            attr_base_cfgs_.TryGetValue( (short)classID, out data );
            return data;
        }

        /// <summary>
        /// The description and feature of a servant class, or null when the class has none.
        /// </summary>
        public ServantExtraDetail GetServantExtraDetail( int classID )
        {
            ServantAttrCfg cfg = GetAttrCfg( classID );
            return cfg != null ? cfg.extra_detail_ : null;
        }

        /// <summary>
        /// The servant limits of a player level: those of the highest configured level not above
        /// it, or none (null).
        /// </summary>
        public ServantRuneCfgData GetServantRuneLimit( int level )
        {
            ServantRuneCfgData limit = null;
            short best = -1;
            foreach ( KeyValuePair<short, ServantRuneCfgData> pair in servant_rune_limits_ )
            {
                if ( pair.Key <= level && pair.Key > best )
                {
                    best = pair.Key;
                    limit = pair.Value;
                }
            }
            return limit;
        }

        /// <summary>
        /// The lowest player level at which count servants can fight (type 0), or 0 when no level
        /// allows it.
        /// </summary>
        public int GetLimitOpenLevel( int count, int type )
        {
            int level = 0;
            foreach ( KeyValuePair<short, ServantRuneCfgData> pair in servant_rune_limits_ )
            {
                if ( pair.Value.fight_out_count_ >= count && ( level == 0 || pair.Key < level ) )
                {
                    level = pair.Key;
                }
            }
            return level;
        }

        public void Prepare()
        {
        }
    }
}
