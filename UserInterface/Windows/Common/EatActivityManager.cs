using GameObj;
using GameObj.Configs;
using UserInterface.Data;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 吃鸡: the eat-chicken activity's panel part.
    /// </summary>
    public class EatActivityManager
    {
        /// <summary>
        /// The badge shows while the activity is configured, the player has its level and has not
        /// played it yet (no count in its status).
        /// </summary>
        public static bool CheckTag()
        {
            ActivityCfgHelper.ActivityCfgItem cfg = ActivityCfgHelper.Instance.Get((int)ActivityType.EatChickenActivity);
            if (cfg == null || cfg.data.min_level_ > DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_)
            {
                return false;
            }
            ActivityStatus status = null;
            return !DataProvider.ActivityPlayerData.activity_info.TryGetValue((short)ActivityType.EatChickenActivity, out status) || status.cur_count_ == 0;
        }
    }
}
