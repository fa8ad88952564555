using System.Collections.Generic;
using UnityEngine;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    /// <summary>
    /// 活动界面: the activity panel, shown with the activity type to open on. Its list shows the
    /// configured activities (ActivityEventDataProvider rows with their badges); the defend
    /// activity's row opens its panel. Shown with an activity of the list, it opens on it as a
    /// click on its row would.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ActivityWindow")]
    public sealed class ActivityWindow : UIWindow
    {
        /// <summary>
        /// One row of the list: the activity's config.
        /// </summary>
        public class ActivityListItem
        {
            public ActivityCfgData activityData = null;
        }

        /// <summary>
        /// Cleared when the player leaves the defend activity's room after a death, set again when
        /// the activity is given up.
        /// </summary>
        public static bool isDFActivityOpen = false;

        public List<ActivityListItem> activityList = new List<ActivityListItem>();

        [SerializeField]
        private UIListView listView = null;

        protected override bool OnInitialized()
        {
            listView.initItemEvent = delegate(GameObject go) { go.GetComponent<ActivityEventDataProvider>().windowInstance = this; };
            listView.selectItemEvent = OnSelectActivity;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            activityList.Clear();
            ActivityCfgHelper.Instance.activitys.Begin();
            while (ActivityCfgHelper.Instance.activitys.Next())
            {
                ActivityListItem item = new ActivityListItem();
                item.activityData = ActivityCfgHelper.Instance.activitys.Value.data;
                activityList.Add(item);
            }
            listView.Count = activityList.Count;
            if (requestData is short)
            {
                int index = activityList.FindIndex(item => item.activityData.activity_id_ == (short)requestData);
                if (index >= 0)
                    listView.SelectIndex = index;
            }
            base.OnRefresh();
        }

        private void OnSelectActivity(GameObject go, int index)
        {
            if (index < activityList.Count && activityList[index].activityData.activity_id_ == (short)ActivityType.DefendActivity)
            {
                UIManager.Show<DFActivityMainWindow>();
            }
        }
    }
}
