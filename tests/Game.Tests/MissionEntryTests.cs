using GameWorld;
using GameWorld.Scene;
using Host;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>The mission entry windows from the town's HUD, clicked as the player's touches come.</summary>
    public class MissionEntryTests
    {
        [Fact]
        public void TheBattleListLeadsThroughTheMissionPopUpIntoTheMission()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                ScreenCommands commands = ScreenCommands.Of("click HUD/SafeHUDWindow/TopRight/Grid/BattleSelect", "frames 1", "show", "click Window/BattleSelectWindow/Missions/Item0", "frames 1", "show", "click Popup/MissionSelectPopUpWindow/Enter");
                while (!commands.Done)
                {
                    commands.Step();
                    UnityEngine.PlayerLoop.RunFrame(0.1f);
                }
                WorldTests.RunUntil(() => World.Instance.GameScene is MissionScene, 30);
                Assert.Equal(201, World.Instance.GameScene.GetSceneNo());
                BattleSelectWindow battles = UIManager.Window<BattleSelectWindow>();
                Assert.True(battles == null || !battles.IsShow());
                Assert.False(UIManager.Window<SafeHUDWindow>().IsShow());
            });
        }
    }
}
