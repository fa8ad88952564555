/*
 * Plays the way from the town into missions and back, as a player's clicks would. Each body starts
 * in town through WorldTests.StartInTown, or through OnlineTests.StartInTown, which takes a log
 * writer. It then clicks HUD and window paths through Screens.Run or ScreenCommands, and runs
 * frames until World.Instance.GameScene becomes a MissionScene or a SafeScene in its game stage.
 * Checks are on scene numbers, shown windows, the servant and the bag. BeatenInTheBossMission
 * enters the battle list's second mission and waits for the relive window;
 * BackInTownWithNothingLeft waits for the town and checks that the mission's windows are gone.
 */
using System;
using System.IO;
using GameObj;
using GameObj.Interfaces;
using GameWorld;
using GameWorld.Scene;
using Host;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>The missions from the town's HUD, clicked as the player's touches come, and the way back.</summary>
    public class MissionEntryTests
    {
        [Fact]
        public void TheBattleListLeadsThroughTheMissionPopUpIntoTheMission()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                // Here each command gets its own step with a 0.1-second frame after it, until the
                // list is done.
                ScreenCommands commands = ScreenCommands.Of("click HUD/SafeHUDWindow/TopRight/Grid/BattleSelect", "frames 1", "show", "click Window/BattleSelectWindow/Missions/Item0", "frames 1", "show", "click Popup/MissionSelectPopUpWindow/Enter");
                while (!commands.Done)
                {
                    commands.Step();
                    UnityEngine.PlayerLoop.RunFrame(0.1f);
                }
                // The scene switch may take several frames, so it is waited on, with 30 as the
                // limit given to RunUntil.
                WorldTests.RunUntil(() => World.Instance.GameScene is MissionScene, 30);
                Assert.Equal(201, World.Instance.GameScene.GetSceneNo());
                BattleSelectWindow battles = UIManager.Window<BattleSelectWindow>();
                // The battle list may be gone or only hidden; either passes.
                Assert.True(battles == null || !battles.IsShow());
                Assert.False(UIManager.Window<SafeHUDWindow>().IsShow());
            });
        }

        [Fact]
        public void TheMissionsTipFliesOffWithinSecondsAndIsNotInTheTown()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/BattleSelect", "click Window/BattleSelectWindow/Missions/Item0", "click Popup/MissionSelectPopUpWindow/Enter");
                // Runs until a fly tip with that text shows; twenty frames later it must have
                // flown off.
                WorldTests.RunUntil(() => OnlineTests.Shown("头目出现"), 300);
                Screens.Run("frames 20");
                Assert.False(OnlineTests.Shown("头目出现"));
                // Pause then Leave takes the player back, and once the town is in its game stage
                // the tip must not come back.
                Screens.Run("click HUD/UnsafeHUDWindow/Pause", "click HUD/UnsafeHUDWindow/PausePanel/Leave");
                WorldTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 300);
                Assert.False(OnlineTests.Shown("头目出现"));
            });
        }

        [Fact]
        public void TheHeroMissionListLeadsThroughTheMissionPopUpIntoTheHeroMission()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/HeroMission", "frames 1");
                // The list's first hero mission must carry that name before it is entered, and it
                // leads to scene 201 too.
                Assert.Equal("单骑救主", Screens.Text(UIManager.Window<HeroMissionSelectWindow>(), "Missions/Item0/Name"));
                Screens.Run("click Window/HeroMissionSelectWindow/Missions/Item0", "frames 1", "click Popup/MissionSelectPopUpWindow/Enter");
                WorldTests.RunUntil(() => World.Instance.GameScene is MissionScene, 30);
                Assert.Equal(201, World.Instance.GameScene.GetSceneNo());
                Assert.False(Screens.Shown<HeroMissionSelectWindow>());
            });
        }

        [Fact]
        public void TheAtlasWayAndAnEmperorTasksGoLeadToTheBattlesMissionsOfWhichAnotherIsEntered()
        {
            Isolated.Run(() =>
            {
                // The log is thrown away here.
                OnlineTests.StartInTown(TextWriter.Null);
                // The iron sword's mission way: scene 101 of battle 1, its pop-up over the battle's list.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item1", "click Window/EnhanceWindow/Items/Item1",
                    "click Window/AtlasHandBookWindow/Items/Item0", "click Popup/AtlasPopUpWindow/Targets/Item0", "click Popup/MissionSelectPopUpWindow/Close");
                // Closing the pop-up leaves the battle's mission list under it, with these two
                // names first.
                Assert.Equal("竹林", Screens.Text("Window/MissionSelectWindow/Missions/Item0/Name"));
                Assert.Equal("山寨", Screens.Text("Window/MissionSelectWindow/Missions/Item1/Name"));
                // Zhao Yun's task still going (scene 101): its 前往 shows the same battle.
                Screens.Run("click Window/MissionSelectWindow/Close", "click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item1",
                    "click Window/EnhanceWindow/Items/Item1", "click Window/AtlasHandBookWindow/Tabs/Servant", "click Window/AtlasHandBookWindow/Items/Item0",
                    "click Popup/AtlasPopUpWindow/Targets/Item1", "click Window/EmperorTaskWindow/Tasks/Item1/Move");
                Assert.Equal("竹林", Screens.Text("Popup/MissionSelectPopUpWindow/Name"));
                // Closing that pop-up too and entering the list's second mission leads to scene
                // 202.
                Screens.Run("click Popup/MissionSelectPopUpWindow/Close", "click Window/MissionSelectWindow/Missions/Item1", "click Popup/MissionSelectPopUpWindow/Enter");
                OnlineTests.RunUntil(() => World.Instance.GameScene is MissionScene);
                Assert.Equal(202, World.Instance.GameScene.GetSceneNo());
                Assert.False(Screens.Shown<MissionSelectWindow>());
            });
        }

        /// <summary>From the town's HUD into the battle list's second mission, whose boss beats the servants, up to the revive.</summary>
        private static MissionScene BeatenInTheBossMission()
        {
            Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/BattleSelect", "click Window/BattleSelectWindow/Missions/Item1", "click Popup/MissionSelectPopUpWindow/Enter");
            // Waits for both the mission scene and the relive window, which shows once the servant
            // is beaten.
            OnlineTests.RunUntil(() => World.Instance.GameScene is MissionScene && Screens.Shown<ReliveWindow>());
            Assert.Equal(202, World.Instance.GameScene.GetSceneNo());
            return (MissionScene)World.Instance.GameScene;
        }

        /// <summary>Runs until the town is entered, then checks that nothing of the mission is left on the screen.</summary>
        private static void BackInTownWithNothingLeft()
        {
            OnlineTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            // None of the mission's four windows may still be shown, and the town HUD must be.
            Assert.False(Screens.Shown<ReliveWindow>() || Screens.Shown<MissionRewardWindow>() || Screens.Shown<WaitingWindow>() || Screens.Shown<UnsafeHUDWindow>());
            Assert.True(Screens.Shown<SafeHUDWindow>());
        }

        [Fact]
        public void GiveUpLeavesABeatenMissionForTheTownAndBuyLifeRevivesTheServantOfTheNext()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                BeatenInTheBossMission();
                // GiveUp is followed straight by the wait for the town, with no click on a reward
                // window.
                Screens.Run("click Popup/ReliveWindow/GiveUp");
                BackInTownWithNothingLeft();

                MissionScene mission = BeatenInTheBossMission();
                LocalServant servant = mission.GetActivedServant();
                Assert.True(servant.IsDead);
                // BuyLife brings the active servant back at once, at full hp, shown and active.
                Screens.Run("click Popup/ReliveWindow/BuyLife");
                Assert.True(servant.IsAlive() && servant.Active && servant.IsShow);
                Assert.Equal(servant.CreatureData.max_hp_, servant.CreatureData.hp_);
                // The other servant, id 2 if the active one is 1 and 1 otherwise, must stay
                // inactive.
                Assert.False(mission.GetServant(servant.CreatureData.id_ == 1 ? 2 : 1).Active);
                Assert.False(Screens.Shown<ReliveWindow>());
            });
        }

        [Fact]
        public void OnlineAMissionGivenUpShowsItsFailureAndARevivePaidInItsItemLeadsToThePass()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                BeatenInTheBossMission();
                Screens.Run("click Popup/ReliveWindow/GiveUp");
                // Here GiveUp brings up the reward window with its Failed part, and its Return
                // leads back to town.
                OnlineTests.RunUntil(Screens.Shown<MissionRewardWindow>);
                Assert.True(UIManager.Window<MissionRewardWindow>().transform.Find("Failed").gameObject.activeSelf);
                Screens.Run("click Popup/MissionRewardWindow/Failed/Return");
                BackInTownWithNothingLeft();

                MissionScene mission = BeatenInTheBossMission();
                Screens.Run("click Popup/ReliveWindow/BuyLife");
                // The revive comes only after frames run, so it is waited for; after it, the bag's
                // item at index 1 has a count of 4.
                OnlineTests.RunUntil(() => mission.GetActivedServant().IsAlive());
                Assert.Equal(4, World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_[1].count_);
                OnlineTests.RunUntil(Screens.Shown<MissionRewardWindow>);
                // The mission then runs to its pass, and the silver choice leads to town.
                Screens.Run("click Popup/MissionRewardWindow/Passed/Silver");
                BackInTownWithNothingLeft();
                // The log must not hold "no answer" anywhere in the run.
                Assert.DoesNotContain("no answer", log.ToString());
            });
        }

        [Fact]
        public void TheFindWayWalksTheServantOntoTheTownsTeleporterIntoTheMainTasksMission()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                StringWriter errors = new StringWriter();
                // Error output is caught, and it must stay empty while the Points click walks the
                // servant into the mission.
                Console.SetError(errors);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Points");
                // Waits for the mission scene to reach its game stage, not only for the switch.
                OnlineTests.RunUntil(() => World.Instance.GameScene is MissionScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Assert.Equal(201, World.Instance.GameScene.GetSceneNo());
                Assert.Equal("", errors.ToString());
            });
        }
    }
}
