using GameObj;
using GameObj.Configs;
using UserInterface.Data;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 聚宝盆: the treasure bowl activity's panel part.
    /// </summary>
    public class JBPActivityManager
    {
        /// <summary>
        /// The badge shows while the activity is configured, the player has its level and has not
        /// played it yet (no count in its status).
        /// </summary>
        public static bool CheckTag()
        {
            ActivityCfgHelper.ActivityCfgItem cfg = ActivityCfgHelper.Instance.Get((int)ActivityType.JBPActivity);
            if (cfg == null || cfg.data.min_level_ > DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_)
            {
                return false;
            }
            ActivityStatus status = null;
            return !DataProvider.ActivityPlayerData.activity_info.TryGetValue((short)ActivityType.JBPActivity, out status) || status.cur_count_ == 0;
        }
    }
}
