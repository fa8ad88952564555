/*
 * Clicks through the town HUD's growth hub, tasks, achievements, settings and mail after
 * OnlineTests.StartInTown. It checks open windows through Opened, labels through Screens.Text, and
 * the player's items, soul and mail. Steps that wait on a reply use OnlineTests.RunUntil. The
 * settings test follows the session back to login and into town again, checking that the choices
 * outlast the old local player.
 */
using System.IO;
using CoreSystem.App;
using EngineCommon.Debugger;
using System.Reflection;
using GameObj;
using GameObj.Interfaces;
using GameWorld;
using GameWorld.Scene;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The town HUD's growth hub, settings and mail, online from the start, as the player's
    /// touches come.
    /// </summary>
    public class TownWindowsTests
    {
        /// <summary>
        /// Finds the path under the UIRoot object and counts it open only if it exists and is
        /// active along with all its parents, so a child of a hidden window reads as closed.
        /// </summary>
        private static bool Opened(string path)
        {
            Transform window = GameObject.Find("UIRoot").transform.Find(path);
            return window != null && window.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Each targets row is a hub tab, a button on it and the window path that button must open,
        /// and every row starts again from the HUD's Enhance button. After the rows, the test
        /// checks the activity list's selection, the servant info's Train page and the atlas
        /// pop-up's way into the hero shop.
        /// </summary>
        [Fact]
        public void TheHubReachesTheWindowOfEachOfItsTabsAndButtonsAndTheAtlasFollowsAServantsWay()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                string[,] targets = { { "Tabs/Item1", "Items/Item0", "Popup/BackPackWindow" }, { "Tabs/Item2", "Items/Item0", "Window/ServantPackWindow" },
                    { "Tabs/Item2", "Items/Item1", "Window/TalentWindow" }, { "Tabs/Item3", "Items/Item0", "Window/TaskWindow" },
                    { "Tabs/Item3", "Items/Item2", "Window/BattleSelectWindow" }, { "Tabs/Item2", "Items/Item4", "Popup/ActivityWindow" },
                    { "Tabs/Item0", "Skill", "Window/ServantInfoWindow/Skills" }, { "Tabs/Item0", "Servant", "Window/ServantInfoWindow/Info" } };
                for (int i = 0; i < targets.GetLength(0); ++i)
                {
                    Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/" + targets[i, 0], "click Window/EnhanceWindow/" + targets[i, 1]);
                    // The path is the failure message, so a failing row names its window.
                    Assert.True(Opened(targets[i, 2]), targets[i, 2]);
                }
                // The servant-advance activity's row is the one the activity list opens on.
                UIListView activities = (UIListView)typeof(ActivityWindow).GetField("listView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UIManager.Window<ActivityWindow>());
                Assert.Equal(2, activities.SelectIndex);
                Screens.Run("click Window/ServantInfoWindow/Tabs/Page3");
                Assert.True(Opened("Window/ServantInfoWindow/Train") && !Opened("Window/ServantInfoWindow/Info"));

                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item2", "click Window/EnhanceWindow/Items/Item2", "click Window/AtlasHandBookWindow/Items/Item0");
                Assert.Equal("[ffffff]赵云", Screens.Text("Popup/AtlasPopUpWindow/Name"));
                Assert.Equal("120", Screens.Text("Popup/AtlasPopUpWindow/Servant/Attack"));
                Screens.Run("click Popup/AtlasPopUpWindow/Targets/Item0");
                // The hero shop fills its list after opening, so the first row and its name are
                // awaited together.
                OnlineTests.RunUntil(() => Opened("Window/HeroShopWindow/List/Item0/Full") && Screens.Text("Window/HeroShopWindow/List/Item0/Full/Name") == "[ffffff]金创药[-]");
            });
        }

        /// <summary>
        /// Receiving the finished task is awaited until the second row shows Done and the name
        /// checked below, after which item 7001 counts 5. Closing the task window returns to the
        /// hub.
        /// </summary>
        [Fact]
        public void TheDailyTasksShowTheirProgressAndTheFinishedOneIsDeliveredIntoTheBag()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item3", "click Window/EnhanceWindow/Items/Item0");
                // The finished task first, the going one with its track and no Receive.
                Assert.Equal("1/1", Screens.Text("Window/TaskWindow/Tasks/Item0/Progress"));
                Assert.Equal("[ffffff]训练符", Screens.Text("Window/TaskWindow/Tasks/Item0/RewardName"));
                Assert.Equal("1/3", Screens.Text("Window/TaskWindow/Tasks/Item1/Progress"));
                Assert.False(Opened("Window/TaskWindow/Tasks/Item1/Receive"));
                Screens.Run("click Window/TaskWindow/Tasks/Item0/Receive");
                OnlineTests.RunUntil(() => Opened("Window/TaskWindow/Tasks/Item1/Done"));
                Assert.Equal("每日历练", Screens.Text("Window/TaskWindow/Tasks/Item1/Name"));
                Assert.Equal(5, World.Instance.RealLocalPlayer.GetItemCount(7001));
                Screens.Run("click Window/TaskWindow/Close");
                Assert.True(Opened("Window/EnhanceWindow"));
            });
        }

        /// <summary>
        /// The achievements reuse TaskWindow, opened from Items/Item1. The first row is finished
        /// with a reward of 50, and receiving it raises soul from 500 to 550.
        /// </summary>
        [Fact]
        public void TheAchievementsShowTheirProgressAndTheFinishedOneGivesItsSoul()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item3", "click Window/EnhanceWindow/Items/Item1");
                Assert.Equal("初露锋芒", Screens.Text("Window/TaskWindow/Tasks/Item0/Name"));
                Assert.Equal("x50", Screens.Text("Window/TaskWindow/Tasks/Item0/RewardCount"));
                Assert.Equal("4/10", Screens.Text("Window/TaskWindow/Tasks/Item1/Progress"));
                Assert.False(Opened("Window/TaskWindow/Tasks/Item1/Receive"));
                Screens.Run("click Window/TaskWindow/Tasks/Item0/Receive");
                OnlineTests.RunUntil(() => Opened("Window/TaskWindow/Tasks/Item1/Done"));
                Assert.Equal(550, World.Instance.RealLocalPlayer.FullPlayerData.soul_num_);
                Screens.Run("click Window/TaskWindow/Close");
                Assert.True(Opened("Window/EnhanceWindow"));
            });
        }

        /// <summary>
        /// Display, Sound and FPS are clicked once each, and FPS adds a Statistics component to the
        /// app starter. BackToSelect with its confirmation closes the session. Once back in town,
        /// quality level 0, volume 0 and the two labels show the choices were kept.
        /// </summary>
        [Fact]
        public void TheSettingsKeepQualityAndSoundThroughTheWayBackToTheLoginAndIn()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting", "click Window/SettingConfigWindow/Display", "click Window/SettingConfigWindow/Sound", "click Window/SettingConfigWindow/FPS");
                Assert.NotNull(AppStarter.Instance.gameObject.GetComponent<Statistics>());
                Screens.Run("click Window/SettingConfigWindow/BackToSelect", "click MsgBox/MsgBoxWindow/Box/Ok");
                // Comparing with the saved player makes the wait end on the new login, not on the
                // player from before.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer != null && World.Instance.RealLocalPlayer != player && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Assert.Contains("session closed by the client", log.ToString());
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting");
                Assert.Equal(0, QualitySettings.level);
                Assert.Equal(0f, AudioListener.volume);
                Assert.EndsWith("低", Screens.Text("Window/SettingConfigWindow/Display/Label"));
                Assert.EndsWith("关", Screens.Text("Window/SettingConfigWindow/Sound/Label"));
            });
        }

        /// <summary>
        /// The Jianghu badge appears once mail is waiting and goes when the first mail is read.
        /// That mail's attachment of three takes item 3001 from 5 to 8. The second mail is opened
        /// too, so ClearRead with its confirmation deletes both and empties the list.
        /// </summary>
        [Fact]
        public void TheMailShowsABodyGivesItsAttachmentDeletesTheReadOnesAndClearsTheBadge()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                OnlineTests.RunUntil(() => Opened("HUD/SafeHUDWindow/TopRight/Jianghu/Tag"));
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Jianghu");
                OnlineTests.RunUntil(() => Screens.Text("Window/JianghuWindow/Email/Body/Text") == "少侠初入江湖，送上金创药三瓶，望一路顺风。");
                Assert.False(Opened("HUD/SafeHUDWindow/TopRight/Jianghu/Tag"));
                Assert.Equal("x3", Screens.Text("Window/JianghuWindow/Email/Body/Attachments/List/Item0/Count"));
                Screens.Run("click Window/JianghuWindow/Email/Body/Attachments/Get");
                OnlineTests.RunUntil(() => player.GetItemCount(3001) == 8);
                Screens.Run("click Window/JianghuWindow/Email/List/Item1");
                OnlineTests.RunUntil(() => Screens.Text("Window/JianghuWindow/Email/Body/TextOnly") == "服务器将于每日凌晨维护，届时请勿登录。");
                Screens.Run("click Window/JianghuWindow/Email/ClearRead", "click MsgBox/MsgBoxWindow/Box/Ok");
                OnlineTests.RunUntil(() => player.FullPlayerData.email_datas_.Count == 0);
                OnlineTests.RunUntil(() => !Opened("Window/JianghuWindow/Email/List/Item0"));
            });
        }
    }
}
