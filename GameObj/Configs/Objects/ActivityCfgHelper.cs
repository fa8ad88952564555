using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 活动配置, read from DataConfig/ActivityCfg.bytes: the activities by id, each with its own
    /// config (the defend activity's is ActivityDefendCfgHelper's).
    /// </summary>
    public class ActivityCfgHelper : ActivityCfg , IBinCfgLoader
    {
        /// <summary>
        /// One activity: its row and the config of its own kind, null when it has none.
        /// </summary>
        public class ActivityCfgItem
        {
            public ActivityCfgData data = null;
            public object activity = null;
        }

        private static ActivityCfgHelper instance;
        public static ActivityCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new ActivityCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// The activities by id, made by Prepare.
        /// </summary>
        public Map<int, ActivityCfgItem> activitys = new Map<int, ActivityCfgItem>(0);

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ActivityCfg.bytes", this );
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
        /// The activity of that id, or null when none is configured.
        /// </summary>
        public ActivityCfgItem Get( int id )
        {
            ActivityCfgItem item = null;
            activitys.TryGetValue( id, out item );
            return item;
        }

        public void Prepare()
        {
            activitys = new Map<int, ActivityCfgItem>(0);
            activitys_.Begin();
            while ( activitys_.Next() )
            {
                ActivityCfgItem item = new ActivityCfgItem();
                item.data = activitys_.Value;
                if ( activitys_.Key == (int)ActivityType.DefendActivity )
                {
                    item.activity = ActivityDefendCfgHelper.Instance;
                }
                activitys[activitys_.Key] = item;
            }
        }
    }

    /// <summary>
    /// Reads the parts of an activity's row that belong to one kind of activity.
    /// </summary>
    public static class ActivityCfgDataHelp
    {
        /// <summary>
        /// The scenes the defend activity is played in; none when it has no row.
        /// </summary>
        public static List<DragonTowerSceneInfo> GetDefend( ActivityCfgData data )
        {
            return data != null ? data.scenes_ : new List<DragonTowerSceneInfo>();
        }
    }
}
