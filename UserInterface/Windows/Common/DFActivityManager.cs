/*
 * Gates and drives the panel for the defend activity. The static CheckTag returns true only when
 * the player still has attempts left, isInit is false, and the player's level meets the configured
 * minimum. An instance fills the current-floor and yesterday's-best labels and disables the enter
 * button once attempts are spent. On enter it checks the same rules again, then either reopens the
 * death window or raises ENTER_ACTIVITY for the activity's first scene.
 */
namespace UserInterface.Windows.Common
{
    using UnityEngine;
    using CoreSystem;
    using System.Collections.Generic;
    using GameData;
    using GameObj;
    using GameObj.Assistant;
    using GameObj.Configs;
    using UserInterface.Events;
    using UserInterface.Basis;
    using UserInterface.Data;
    using UserInterface.Controls;

    public class DFActivityManager : UIDataSource
    {
        /// <summary>
        /// Static, so one flag is shared by every caller; while it is true, CheckTag returns false.
        /// </summary>
        public static bool isInit = false;

        public static bool CheckTag()
        {
            DefendActivityData defendData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
            if (defendData.state_ == (byte)ActivityState.TIMES_OVER)
            {
                return false;
            }

            if (isInit)
            {
                return false;
            }
            ActivityCfgData defendActivityData = null;
            // The loop scans the whole table and keeps the last entry whose key is DefendActivity.
            ActivityCfgHelper.Instance.activitys.Begin();
            while (ActivityCfgHelper.Instance.activitys.Next())
            {
                if (ActivityCfgHelper.Instance.activitys.Key == (int)ActivityType.DefendActivity)
                {
                    defendActivityData = ActivityCfgHelper.Instance.activitys.Value.data;
                }
            }
            // With no matching config entry, defendActivityData stays null, the level gate is
            // skipped, and the method returns true.
            if (null != defendActivityData && defendActivityData.min_level_ > DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Must be assigned before entry is clicked, because OnEnterMainActivity reads min_level_
        /// from it without a null check.
        /// </summary>
        public ActivityCfgData activityData = null;
        public UILabel yesterdayLayer = null;
        public UILabel currentLayer = null;
        public UIWindow mainWindow = null;

        public UIButtonControl enterBtn = null;

        private void OnEnterMainActivity(UIEventDispatcher sender)
        {

            List<DragonTowerSceneInfo> tmp = ActivityCfgDataHelp.GetDefend(activityData);
            DefendActivityData defendData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
            // The attempts check comes before the level check, so a player who fails both sees
            // only the come-back-tomorrow tip.
            if (defendData.state_ == (byte)ActivityState.TIMES_OVER)
            {
                FlyTipsWindow.PushFlyTips("明天再来吧");
                return;
            }
            if (activityData.min_level_ > DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_)
            {
                FlyTipsWindow.PushFlyTips("君主等级" + activityData.min_level_.ToString() + "级开启");
                return;
            }
            // With no defend scenes configured, the click does nothing and shows no tip.
            if (tmp.Count != 0)
            {
                if (DFActivityDieWindow.isDie)
                {
                    // 死亡界面
                    DFActivityDieWindow.isSafe = true;
                    UIManager.Show<DFActivityDieWindow>();
                }
                else
                {
                    // Reward window state is reset before the enter event is raised, so the run
                    // starts with a fresh open count.
                    DFActivityRewardWindow.isFirstOpen = true;
                    DFActivityRewardWindow.openNum = 0;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ENTER_ACTIVITY, new object[] { tmp[0].scene_id_, (short)1 });
                }
            }
        }
        // 排行榜点击
        private void OnEnterBattlePointList(UIEventDispatcher sender)
        {
            UIManager.Show<Window.TotalRankWindow>(new object[] { (int)Window.RankType.TOWER });
        }

        public void init()
        {

        }

        public void FlushAllData()
        {
            ActivityInfo info = DataProvider.ActivityPlayerData;
            ActivityStatus defendData = null;
            // A missing status entry shows zero for both values. The bracketed hex and [-] are
            // NGUI color markup around the floor number.
            if (info.activity_info.TryGetValue((short)ActivityType.DefendActivity, out defendData))
            {
                currentLayer.text = defendData.cur_count_.ToString();
                yesterdayLayer.text = "昨日最高[0eca01]" + defendData.done_count_.ToString() + "[-]层";
            }
            else
            {
                currentLayer.text = "0";
                yesterdayLayer.text = "昨日最高[0eca01]0[-]层";
            }
            DefendActivityData defendData2 = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
            // The button state follows the same TIMES_OVER test that blocks entry.
            if (defendData2.state_ == (byte)ActivityState.TIMES_OVER)
            {
                enterBtn.Disabled = true;
            }
            else
            {
                enterBtn.Disabled = false;
            }
        }
    }

    /// <summary>
    /// Holds four scene object references set in the inspector: eaten and not-eaten states, each in
    /// a normal and a gray form.
    /// </summary>
    public class FoodTextureStatus : MonoBehaviour
    {
        public GameObject FoodNotEat=null;
        public GameObject FoodEaten = null;
        public GameObject FoodNotEatGray = null;
        public GameObject FoodEatenGray = null;
    }
}
