/*
 * Drives the game's activity screens end to end, each test inside Isolated.Run. Each test starts
 * in town through OnlineTests.StartInTown or WorldTests.StartInTown, clicks UI paths under UIRoot
 * through Screens.Run, and waits with RunUntil for a window, scene or value before asserting on
 * labels, active flags and the player's FullPlayerInfo. The private helpers build on one another:
 * EnterTower calls EnterTowerPanel and then clicks Enter. DieInTower must run after EnterTower,
 * because it treats the current scene as the tower and its first-floor wave. The WorldTests tests
 * skip the menus, setting player fields by hand where needed and opening windows directly with
 * UIManager.Show.
 */
using System.IO;
using GameObj;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Activity;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using UserInterface.Windows.Popup;
using UserInterface.Windows.Window;
using Xunit;

namespace Game.Tests
{
    /// <summary>The activity list and the dragon tower, from the town as the game opens them, against the stand-in.</summary>
    public class ActivityTests
    {
        /// <summary>
        /// Paths are relative to UIRoot's transform, so they begin with one of its children such as
        /// Popup or HUD. Any missing name along the path gives null, and a caller that goes on to
        /// .gameObject then throws.
        /// </summary>
        private static Transform Find(string path)
        {
            return GameObject.Find("UIRoot").transform.Find(path);
        }

        /// <summary>From the town's activity button to the tower's panel.</summary>
        private static void EnterTowerPanel()
        {
            // Each click waits for the window it opens before the next click names a path inside
            // that window.
            Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/Activity");
            OnlineTests.RunUntil(Screens.Shown<ActivityWindow>);
            // Item1 is the row whose click opens DFActivityMainWindow.
            Screens.Run("click Popup/ActivityWindow/List/Item1");
            OnlineTests.RunUntil(Screens.Shown<DFActivityMainWindow>);
        }

        /// <summary>From the town into the tower's first floor.</summary>
        private static void EnterTower()
        {
            EnterTowerPanel();
            Screens.Run("click Popup/DFActivityMainWindow/Panel/Enter");
            // All three parts are needed: an ActivityScene, whose activity is ActivityDefend, in
            // the GAME stage. A scene that has not reached GAME does not end the wait.
            OnlineTests.RunUntil(() => World.Instance.GameScene is ActivityScene && ((ActivityScene)World.Instance.GameScene).activity is ActivityDefend
                && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
        }

        /// <summary>
        /// Only the first tip's label (Tips/Tip0/Label) is compared. A missing window or path gives
        /// false, so RunUntil keeps waiting instead of throwing.
        /// </summary>
        private static bool Tipped(string text)
        {
            FlyTipsWindow tips = UIManager.Window<FlyTipsWindow>();
            Transform tip = tips != null ? tips.transform.Find("Tips/Tip0/Label") : null;
            return tip != null && tip.GetComponent<UILabel>().text == text;
        }

        /// <summary>The tower's servants fall one by one to its wave until the tower's death panel shows.</summary>
        private static void DieInTower()
        {
            // The scene is captured once, and the conditions below query that object rather than
            // whatever World.Instance holds later.
            GameSceneBase tower = World.Instance.GameScene;
            // Two NPCs of 1001 make up the first floor's wave. Waiting for them ensures
            // GetNpcs(1001)[0] exists when the kill below credits it.
            OnlineTests.RunUntil(() => tower.GetNpcs(1001) != null && tower.GetNpcs(1001).Count == 2);
            // On each pass, the servant that is active and alive is killed, credited to the first
            // 1001 NPC. The loop ends only when the tower's death panel shows.
            OnlineTests.RunUntil(() =>
            {
                LocalServant servant = tower.GetActivedServant();
                if (servant != null && servant.IsAlive())
                    servant.Kill(tower.GetNpcs(1001)[0].CreatureData);
                return Screens.Shown<DFActivityDieWindow>();
            });
        }

        [Fact]
        public void TheActivityButtonListsTheActivitiesWithTheirBadges()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/Activity");
                OnlineTests.RunUntil(Screens.Shown<ActivityWindow>);
                Assert.Equal("聚宝盆", Screens.Text("Popup/ActivityWindow/List/Item0/ActivityLabel"));
                Assert.Equal("兵临城下", Screens.Text("Popup/ActivityWindow/List/Item1/ActivityLabel"));
                // Item1's tagPopup badge is shown while its clock stays hidden.
                Assert.True(Find("Popup/ActivityWindow/List/Item1/tagPopup").gameObject.activeSelf);
                Assert.False(Find("Popup/ActivityWindow/List/Item1/clock").gameObject.activeSelf);
            });
        }

        [Fact]
        public void TheTowersPanelShowsItsFloorsAndOpensTheTowerRank()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                EnterTowerPanel();
                // A fresh player's panel reads floor 0 now and 0 yesterday. The [0eca01]…[-]
                // around the number is NGUI colour markup in the label text.
                Assert.Equal("0", Screens.Text("Popup/DFActivityMainWindow/Panel/currentLayer"));
                Assert.Equal("昨日最高[0eca01]0[-]层", Screens.Text("Popup/DFActivityMainWindow/Panel/yesterdayLayer"));
                Screens.Run("click Popup/DFActivityMainWindow/Panel/Rank");
                OnlineTests.RunUntil(Screens.Shown<TotalRankWindow>);
                // The Rank button opens TotalRankWindow with its dfPart switched on.
                Assert.True(UIManager.Window<TotalRankWindow>().dfPart.gameObject.activeSelf);
            });
        }

        [Fact]
        public void TheTowerIsClimbedFloorByFloorEachWithItsWaveAndItsReward()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                EnterTower();
                Assert.Equal(301, World.Instance.GameScene.GetSceneNo());
                // Each floor's wave is its tactic of the tactics pool (NpcGenTacticsCfg): 1001 twice, 1001 and 1002, 1002 twice.
                short[][] waves = { new short[] { 1001, 1001 }, new short[] { 1001, 1002 }, new short[] { 1002, 1002 } };
                for (int floor = 1; floor <= 3; ++floor)
                {
                    GameSceneBase tower = World.Instance.GameScene;
                    short[] wave = waves[floor - 1];
                    // The two counts are added only when the ids differ. For floor 1, {1001,
                    // 1001}, this gives Count(1001) + 0 == 2; for floor 2, {1001, 1002}, it gives
                    // Count(1001) + Count(1002) == 2.
                    OnlineTests.RunUntil(() => tower.GetNpcs(wave[0]) != null && tower.GetNpcs(wave[1]) != null
                        && tower.GetNpcs(wave[0]).Count + (wave[0] != wave[1] ? tower.GetNpcs(wave[1]).Count : 0) == 2);

                    // The servants' AI beats the wave; the floor marches to its reward.
                    OnlineTests.RunUntil(Screens.Shown<DFActivityMarchWindow>);
                    // The first tile reads floor 1 on every pass, so the floor being climbed is
                    // checked on the reward window instead.
                    Assert.Equal("第 1层", Screens.Text("Popup/DFActivityMarchWindow/Tiles/Item0/layer"));
                    OnlineTests.RunUntil(Screens.Shown<HegemonyMatchRewardWindow>);
                    // By the time the reward window shows, the march window has closed.
                    Assert.False(Screens.Shown<DFActivityMarchWindow>());
                    Assert.Equal("第 " + floor + "层", Screens.Text("Popup/HegemonyMatchRewardWindow/layer"));
                    // Silver is 100 per floor: X100, X200 and X300 on passes 1 to 3.
                    Assert.Equal("X" + (100 * floor), Screens.Text("Popup/HegemonyMatchRewardWindow/silver"));

                    // Its OK goes on (DF_ACTIVITY_MATCH): the stand-in credits the floor and the tower's scene begins again.
                    Screens.Run("click Popup/HegemonyMatchRewardWindow/Ok");
                    // The next scene must be a different object from the captured one and already
                    // in GAME, so the next pass counts the new floor's wave.
                    OnlineTests.RunUntil(() => World.Instance.GameScene != tower && World.Instance.GameScene is ActivityScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                }
                FullPlayerInfo player = World.Instance.RealLocalPlayer.FullPlayerData;
                // cur_count_ equals the three floors credited by the OK clicks.
                Assert.Equal(3, player.activity_stats_.activity_info[(short)ActivityType.DefendActivity].cur_count_);
                // Floors 1 to 3: 100 + 200 + 300 silver, 1 + 2 + 3 stones.
                Assert.Equal(5600, player.silver_money_);
                Assert.Equal(6, player.activity_stats_.defend_data_.stone_);
            });
        }

        [Fact]
        public void DyingInTheTowerOffersARevivePaidInSilverThatBeginsTheFloorAgain()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                EnterTower();
                GameSceneBase tower = World.Instance.GameScene;
                DieInTower();
                // The tower's own death panel shows instead of the generic ReliveWindow.
                Assert.False(Screens.Shown<ReliveWindow>());
                Assert.Equal("当前 0 层", Screens.Text("Popup/DFActivityDieWindow/currentLayer"));
                // No revive has been used yet (0 of 3), and the first one costs 1000, paid in
                // silver.
                Assert.Equal("0/3", Screens.Text("Popup/DFActivityDieWindow/recoverNum"));
                Assert.Equal("X1000", Screens.Text("Popup/DFActivityDieWindow/recoverCost"));
                Assert.True(Find("Popup/DFActivityDieWindow/sliderTex").gameObject.activeSelf);

                Screens.Run("click Popup/DFActivityDieWindow/Recover");
                // Recover restarts the floor as a new ActivityScene running ActivityDefend, told
                // apart from the dead one by reference.
                OnlineTests.RunUntil(() => World.Instance.GameScene != tower && World.Instance.GameScene is ActivityScene && ((ActivityScene)World.Instance.GameScene).activity is ActivityDefend);
                FullPlayerInfo player = World.Instance.RealLocalPlayer.FullPlayerData;
                Assert.Equal(1, player.activity_stats_.defend_data_.respawn_count_);
                Assert.Equal(5, player.activity_stats_.defend_data_.stone_);
                Assert.False(DFActivityDieWindow.isDie);
                // The 1000 charge is waited for with RunUntil rather than read at once: 5000
                // before the revive, 4000 after it.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.FullPlayerData.silver_money_ == 4000);
            });
        }

        [Fact]
        public void LeavingTheDeadTowerKeepsItsPanelForTheTownWhereGivingUpEndsTheDay()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                EnterTower();
                DieInTower();
                Screens.Run("click Popup/DFActivityDieWindow/TemExit");
                // TemExit leaves for the town and clears isDFActivityOpen.
                OnlineTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Assert.False(ActivityWindow.isDFActivityOpen);

                // Back at the tower's panel, entering shows the death panel again, here safe.
                EnterTowerPanel();
                Screens.Run("click Popup/DFActivityMainWindow/Panel/Enter");
                OnlineTests.RunUntil(Screens.Shown<DFActivityDieWindow>);
                // Entering again after the death shows the death panel, this time with isSafe set.
                Assert.True(DFActivityDieWindow.isSafe);
                Screens.Run("click Popup/DFActivityDieWindow/Exit");
                // Exit in the safe panel ends the day: the tower's state_ reaches TIMES_OVER. The
                // panel then counts as open, but its Enter button is disabled and its badge is
                // off, and the player stays in the SafeScene.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.FullPlayerData.activity_stats_.defend_data_.state_ == (sbyte)ActivityState.TIMES_OVER);
                Assert.True(ActivityWindow.isDFActivityOpen);
                Assert.True(UIManager.Window<DFActivityMainWindow>().manager.enterBtn.Disabled);
                Assert.False(DFActivityManager.CheckTag());
                Assert.IsType<SafeScene>(World.Instance.GameScene);
            });
        }

        [Fact]
        public void ARevivePastTheLastOrWithoutTheMoneyIsRefusedByThePanel()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                FullPlayerInfo player = World.Instance.RealLocalPlayer.FullPlayerData;
                // A fresh ActivityStatus for the tower and one revive already used put the panel
                // on its second revive. That revive is priced in gold, unlike the first, which is
                // priced in silver.
                player.activity_stats_.activity_info[(short)ActivityType.DefendActivity] = new ActivityStatus();
                player.activity_stats_.defend_data_.respawn_count_ = 1;
                player.gold_money_ = 10;
                // isSafe is set by hand, as the town re-entry path sets it, before the panel is
                // shown directly.
                DFActivityDieWindow.isSafe = true;
                UIManager.Show<DFActivityDieWindow>();
                WorldTests.RunUntil(Screens.Shown<DFActivityDieWindow>, 10);
                // The second revive costs 20 gold.
                Assert.Equal("X20", Screens.Text("Popup/DFActivityDieWindow/recoverCost"));
                // With only 10 gold against the 20 asked, Recover is refused with a tip, and the
                // panel stays up.
                Screens.Run("click Popup/DFActivityDieWindow/Recover");
                WorldTests.RunUntil(() => Tipped("元宝不足"), 10);
                Assert.True(Screens.Shown<DFActivityDieWindow>());

                // Three revives used, the limit shown as 0/3 in the revive test, gives the other
                // refusal tip, and the panel again stays up.
                player.activity_stats_.defend_data_.respawn_count_ = 3;
                Screens.Run("click Popup/DFActivityDieWindow/Recover");
                WorldTests.RunUntil(() => Tipped("复活次数已达上限"), 10);
                Assert.True(Screens.Shown<DFActivityDieWindow>());
            });
        }

        [Fact]
        public void TheTowersBadgeAndEntryWaitForItsLevel()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                World.Instance.RealLocalPlayer.FullPlayerData.level_ = 7;
                // At level 7, the tower's badge is off while JBPActivityManager's is still on.
                Assert.False(DFActivityManager.CheckTag());
                Assert.True(JBPActivityManager.CheckTag());
                UIManager.Show<DFActivityMainWindow>();
                WorldTests.RunUntil(Screens.Shown<DFActivityMainWindow>, 10);
                Screens.Run("click Popup/DFActivityMainWindow/Panel/Enter");
                // Enter only raises the level tip and never leaves the SafeScene.
                WorldTests.RunUntil(() => Tipped("君主等级8级开启"), 10);
                Assert.IsType<SafeScene>(World.Instance.GameScene);
            });
        }

        [Fact]
        public void TheClimbsCellsRiseToTheFloorAndItsRewardSumsTheFloorsPassed()
        {
            Isolated.Run(() =>
            {
                // Nothing of the game shows the climb; it is shown as its callers would, with the floor reached.
                WorldTests.StartInTown();
                // The 3 passed to Show is the floor reached. The Scroll then holds three
                // DFActivityCell (inactive ones counted through the true argument), and the third
                // has its pass_animation on.
                UIManager.Show<DFActivityAniWindow>(3);
                WorldTests.RunUntil(() => Find("Popup/DFActivityAniWindow/Continue").gameObject.activeSelf, 100);
                Assert.Equal(3, Find("Popup/DFActivityAniWindow/Scroll").GetComponentsInChildren<DFActivityCell>(true).Length);
                Assert.True(Find("Popup/DFActivityAniWindow/Scroll").GetComponentsInChildren<DFActivityCell>(true)[2].pass_animation.activeSelf);

                // Floors 1 to 4: 100 to 400 silver, 1 to 4 stones, floor 4's item.
                DFActivityAniGainWindow gain = UIManager.Window<DFActivityAniWindow>()._gain_template;
                // The gain template is switched on by hand before ShowRewardData(4) fills it.
                gain.gameObject.SetActive(true);
                gain.ShowRewardData(4);
                // Gold stays X0. Silver is 100 + 200 + 300 + 400 = X1000, and stones are 1 + 2 + 3
                // + 4 = X10.
                Assert.Equal("X0", Screens.Text("Popup/DFActivityAniWindow/Gain/gold"));
                Assert.Equal("X1000", Screens.Text("Popup/DFActivityAniWindow/Gain/silver"));
                Assert.Equal("X10", Screens.Text("Popup/DFActivityAniWindow/Gain/stone"));
                // Only one item cell is active, holding the single item of floor 4.
                Assert.True(Find("Popup/DFActivityAniWindow/Gain/Items/Cell0").gameObject.activeSelf);
                Assert.False(Find("Popup/DFActivityAniWindow/Gain/Items/Cell1").gameObject.activeSelf);

                // Continue closes the climb window and opens HegemonyMatchRewardWindow.
                Screens.Run("click Popup/DFActivityAniWindow/Continue");
                WorldTests.RunUntil(Screens.Shown<HegemonyMatchRewardWindow>, 10);
                Assert.False(Screens.Shown<DFActivityAniWindow>());
            });
        }
    }
}
