/*
 * Tests the game's HUD and pop-up windows, each body run through Isolated.Run so the engine's and
 * the game's statics start fresh. Most bodies first call GameViews to put the UI views under
 * Application.dataPath, show a window with UIManager.Show and fetch it with UIManager.Window. They
 * then drive it by sending OnClick to named children or by running frames through
 * PlayerLoop.RunFrame, and check labels, the time scale or the events caught by Record. Record
 * only registers handlers from the moment it is called, so it comes before the clicks. The
 * head-tip test builds its own objects without views, and the town test clicks through Screens.Run
 * after WorldTests.StartInTown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using Xunit;

namespace Game.Tests
{
    public class HudTests
    {
        /// <summary>A data folder holding the game's views.</summary>
        private static void GameViews()
        {
            EffectTests.WriteResources();
            string views = Path.Combine(Application.dataPath, "Resources/ui");
            Directory.CreateDirectory(views);
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The data folder is found by walking up from the test binaries' folder until a parent
            // holds data/Resources, and the walk expects one to exist because GetDirectoryName
            // gives null past the root. The trailing slash is trimmed so that each step drops a
            // whole folder rather than only the slash.
            while (!Directory.Exists(Path.Combine(folder, "data/Resources")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            // File.Copy without the overwrite flag throws if a view of that name is already in the
            // target folder.
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "data/Resources/ui")))
                File.Copy(file, Path.Combine(views, Path.GetFileName(file)));
        }

        /// <summary>
        /// Finds the child by a slash-separated path under the window and sends it OnClick. With
        /// DontRequireReceiver, a child that has no OnClick handler raises nothing, so a wrong
        /// target shows only in the later asserts, while a missing path fails on the null Find
        /// result.
        /// </summary>
        private static void Click(UIWindow win, string path)
        {
            win.transform.Find(path).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Writes down the events raised of the types, each as its name and arguments.</summary>
        private static List<string> Record(params UiEventTypes[] types)
        {
            List<string> raised = new List<string>();
            foreach (UiEventTypes type in types)
            {
                // Each handler adds the event's name, a space and its arguments joined by commas,
                // then trims, so BUY_LIFE with argument 7 gives "BUY_LIFE 7" and ABANDOM_TREATMENT
                // with none gives "ABANDOM_TREATMENT". The lambda captures the foreach variable,
                // which C# gives each pass its own copy of, so each handler writes its own type.
                UiEventsDispatcher.Instance.RegHandler(type, args => raised.Add((type + " " + string.Join(",", Array.ConvertAll(args, a => Convert.ToString(a)))).Trim()));
            }
            return raised;
        }

        [Fact]
        public void TheMissionHudCountsDownAndStopsWhileItCountsTheTimeSpent()
        {
            Isolated.Run(CountDown);
        }

        private static void CountDown()
        {
            GameViews();
            UIManager.Show<UnsafeHUDWindow>();
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            // The clock is reset before the count-down starts; costTime, checked at the end, is a
            // static that counts the time spent.
            hud.ResetClock();
            hud.StartCountDown(65f);
            UILabel label = hud.transform.Find("CountDown").GetComponent<UILabel>();
            // 65 seconds shows as minutes and seconds, 01:05.
            Assert.Equal("01:05", label.text);
            PlayerLoop.RunFrame(1.0f);
            PlayerLoop.RunFrame(1.0f);
            // Two one-second frames leave 63 seconds, shown as 01:03.
            Assert.Equal("01:03", label.text);
            hud.StopCountDown();
            PlayerLoop.RunFrame(1.0f);
            // Once stopped, a further frame hides the label and leaves its text as it was, while
            // costTime has gone on counting across the three frames.
            Assert.False(label.gameObject.activeSelf);
            Assert.Equal("01:03", label.text);
            Assert.True(UnsafeHUDWindow.costTime >= 2.5f);
        }

        [Fact]
        public void TheMissionHudCountsTheTargetsKillsOnly()
        {
            Isolated.Run(Target);
        }

        private static void Target()
        {
            GameViews();
            UIManager.Show<UnsafeHUDWindow>();
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            // With the target built from 7 and 2, the death of 7 counts and that of 8 doesn't, so
            // the label ends in 1 of 2.
            hud.RegionTargerInfo(new MissionTargetElementKillMonsterData(7, 2));
            hud.RegionDie(7);
            hud.RegionDie(8);
            Assert.EndsWith(" 1/2", hud.transform.Find("Target").GetComponent<UILabel>().text);
        }

        [Fact]
        public void TheHudsPauseStopsTimeAndItsLeaveResumesAndLeavesTheRoom()
        {
            Isolated.Run(PauseLeave);
        }

        private static void PauseLeave()
        {
            GameViews();
            // Recording starts before the window shows, so every LEAVE_ROOM raised by it is
            // caught.
            List<string> raised = Record(UiEventTypes.LEAVE_ROOM);
            UIManager.Show<UnsafeHUDWindow>();
            UnsafeHUDWindow hud = UIManager.Window<UnsafeHUDWindow>();
            Click(hud, "Pause");
            // Pause stops time with a time scale of 0; Leave puts it back to 1 and raises
            // LEAVE_ROOM exactly once, with no arguments.
            Assert.Equal(0f, Time.timeScale);
            Click(hud, "PausePanel/Leave");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(new[] { "LEAVE_ROOM" }, raised.ToArray());
        }

        [Fact]
        public void TheReliveWindowsBuyRaisesBuyLifeWithTheCostAndGiveUpAbandonsTheMission()
        {
            Isolated.Run(Relive);
        }

        private static void Relive()
        {
            GameViews();
            List<string> raised = Record(UiEventTypes.BUY_LIFE, UiEventTypes.ABANDOM_TREATMENT);
            // The window is shown with 7 and 3; the Cost label and BUY_LIFE's argument both carry
            // the 7, and the 3 isn't checked here.
            UIManager.Show<ReliveWindow>(7, 3);
            ReliveWindow win = UIManager.Window<ReliveWindow>();
            Assert.Equal("7", win.transform.Find("Cost").GetComponent<UILabel>().text);
            Click(win, "BuyLife");
            Click(win, "GiveUp");
            // The events are kept in click order, each once.
            Assert.Equal(new[] { "BUY_LIFE 7", "ABANDOM_TREATMENT" }, raised.ToArray());
        }

        [Fact]
        public void AMissionRewardChoiceRaisesItsEventThenLeavesTheRoom()
        {
            Isolated.Run(Reward);
        }

        private static void Reward()
        {
            GameViews();
            List<string> raised = Record(UiEventTypes.SELECT_MISSION_REWARD, UiEventTypes.SELECT_MISSION_REWARD_GOLD, UiEventTypes.LEAVE_ROOM);
            SceneMissionReward reward = new SceneMissionReward();
            // A passed result is expected to hide the Failed part.
            reward.is_passed_ = true;
            UIManager.Show<MissionRewardWindow>(reward);
            MissionRewardWindow win = UIManager.Window<MissionRewardWindow>();
            Assert.False(win.transform.Find("Failed").gameObject.activeSelf);
            Click(win, "Passed/Gold");
            // The gold choice raises its own event, not SELECT_MISSION_REWARD, then LEAVE_ROOM.
            // The window is closed after that, so UIManager no longer returns it.
            Assert.Equal(new[] { "SELECT_MISSION_REWARD_GOLD", "LEAVE_ROOM" }, raised.ToArray());
            Assert.Null(UIManager.Window<MissionRewardWindow>());
        }

        [Fact]
        public void AHeadTipFollowsItsCreatureAndGoesBackToThePoolWhenTheCreatureIsDestroyed()
        {
            Isolated.Run(HeadTips);
        }

        private static void HeadTips()
        {
            GameObject template = new GameObject("Tip");
            template.AddComponent<HeadTipsObject>();
            HeadTipsManager tips = new HeadTipsManager();
            // Initialize gets a parent for the tips, the template and a count of 1. The tip for
            // Other later is expected to be the one the destroyed creature's tip gave back.
            tips.Initialize(new GameObject("Hud").transform, template.GetComponent<HeadTipsObject>(), 1);
            GameObject creature = new GameObject("Creature");
            creature.transform.position = new Vector3(1f, 2f, 3f);
            tips.GenerateHeadTips(creature);
            Assert.True(tips.ChangeName(creature, "Hero", Color.white));
            PlayerLoop.RunFrame(0.1f);
            // Destroy takes effect at the end of the frame, so one more frame runs before Update
            // is called. Only then does Update notice the creature is gone, so that ChangeHP finds
            // no tip for it.
            UnityEngine.Object.Destroy(creature);
            PlayerLoop.RunFrame(0.1f);
            tips.Update();
            Assert.False(tips.ChangeHP(creature, 0.5f, Color.white));
            GameObject other = new GameObject("Other");
            tips.GenerateHeadTips(other);
            Assert.True(tips.ChangeHP(other, 0.5f, Color.white));
        }

        [Fact]
        public void TheTownHudsButtonsOpenTheShopTheHeroTrialsAndTheRanksAndALockedRecruitTellsSo()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                // Each "frames 1" lets one frame run so the clicked window is shown before it is
                // checked.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/Shop", "frames 1");
                Assert.True(UIManager.Window<ShopWindow>().IsShow());
                // The shop is closed before the next HUD button is clicked.
                Screens.Run("click Window/ShopWindow/Close", "click HUD/SafeHUDWindow/TopRight/Grid/HeroMission", "frames 1");
                Assert.True(UIManager.Window<HeroMissionSelectWindow>().IsShow());
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Rank", "frames 1");
                Assert.True(UIManager.Window<UserInterface.Windows.Window.TotalRankWindow>().IsShow());
                // The local player's recruit isn't open: a tip of its level limit, no recruit window.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/Recruit", "frames 2");
                // The fly tip's first label is compared to the exact text, and no recruit window
                // is made at all.
                Assert.Equal("角色等级达到15级开启", Screens.Text("Topmost/FlyTipsWindow/Tips/Tip0/Label"));
                Assert.Null(UIManager.Window<RecruitWindow>());
            });
        }
    }
}
