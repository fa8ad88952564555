using UnityEngine;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    /// <summary>
    /// 兵临城下主界面: the defend activity's main panel, its part being DFActivityManager (enter,
    /// floors, rank).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/DFActivityMainWindow")]
    public class DFActivityMainWindow : UIWindow
    {
        /// <summary>
        /// Whether the player is inside the defend activity; a death or the end of a fight
        /// clears it.
        /// </summary>
        public static bool isEnterDefend = false;

        public DFActivityManager manager = null;

        protected override void OnRefresh()
        {
            manager.activityData = ActivityCfgHelper.Instance.Get((int)ActivityType.DefendActivity).data;
            manager.mainWindow = this;
            FlushAll();
            base.OnRefresh();
        }

        /// <summary>
        /// Shows the activity's floors and whether it can be entered again.
        /// </summary>
        public void FlushAll()
        {
            manager.FlushAllData();
        }
    }
}
