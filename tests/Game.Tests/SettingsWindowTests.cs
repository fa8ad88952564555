/*
 * Drives the settings window from the town by clicking UI paths through Screens.Run, then reads
 * labels back. The first three tests start online through OnlineTests.StartInTown and use
 * OnlineTests.RunUntil to wait for the server's answers. The last test starts in local mode and
 * reads what is drawn on screen through a ScreenPrinter.
 */
using System.IO;
using CoreSystem.App;
using EngineCommon.Debugger;
using GameObj;
using GameObj.Interfaces;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>The settings and notice windows from the town, clicked as the player's touches come.</summary>
    public class SettingsWindowTests
    {
        [Fact]
        public void TheBulletinBoardListsTheServersNoticesOfTodayAndShowsTheOneChosen()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting", "click Window/SettingConfigWindow/Bulletin");
                // The notices come from the server, so the test waits until the notice window is
                // shown before reading any label.
                OnlineTests.RunUntil(Screens.Shown<NoticeWindow>);
                // The expired notice is left out; the first opens by itself.
                Assert.Equal("维护公告", Screens.Text("Window/NoticeWindow/Titles/Item1/Label"));
                Assert.Equal("新服开启，欢迎各位主公！", Screens.Text("Window/NoticeWindow/Info"));
                // Item1 is not the notice opened by itself. Clicking it swaps both the title and
                // the info text to its own.
                Screens.Run("click Window/NoticeWindow/Titles/Item1");
                Assert.Equal("维护公告", Screens.Text("Window/NoticeWindow/Title"));
                Assert.Equal("每周一早上六点维护一小时。", Screens.Text("Window/NoticeWindow/Info"));
            });
        }

        [Fact]
        public void AnActivationCodeTypedIsRefusedWithItsTip()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting", "click Window/SettingConfigWindow/CDKey",
                    "type Popup/ActivationCodeInputWindow/Input ABCD-1234", "click Popup/ActivationCodeInputWindow/OK");
                // The refusal arrives as a shown tip; the test waits for it to appear.
                OnlineTests.RunUntil(() => OnlineTests.Shown("请检查您的输入!"));
                // The input window stays open after the refusal.
                Assert.True(Screens.Shown<ActivationCodeInputWindow>());
            });
        }

        [Fact]
        public void TheSettingsOpenAgainAfterTheWayBackIsCancelledAndTheWayBackThenGoesToTheLoginAndIn()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                // Cancelling the confirm box must leave the settings window usable: the fourth
                // click opens it again, and the next line checks that.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting", "click Window/SettingConfigWindow/BackToSelect", "click MsgBox/MsgBoxWindow/Box/Cancel", "click HUD/SafeHUDWindow/TopRight/Setting");
                Assert.True(UIManager.Window<SettingConfigWindow>().gameObject.activeSelf);
                Screens.Run("click Window/SettingConfigWindow/BackToSelect", "click MsgBox/MsgBoxWindow/Box/Ok");
                // Confirming goes back through the login and into the town, which creates a new
                // local player object. That is why the test compares against the one saved before.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer != null && World.Instance.RealLocalPlayer != player && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            });
        }

        [Fact]
        public void TheFpsSwitchShowsTheFrameRateLineOnTheScreenAndHidesIt()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                // Each call to Print fills printer.lines with what is currently drawn on screen.
                ScreenPrinter printer = new ScreenPrinter();
                // Screens.Run advances 0.1 seconds per frame, so the frame rate shown is 1 / 0.1 =
                // 10.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting", "click Window/SettingConfigWindow/FPS", "frames 6");
                printer.Print();
                Assert.Contains(printer.lines, line => line.EndsWith("OnGUI 1: Current FPS: 10"));
                // A second click on FPS hides the line, and the printer then reports it as hidden.
                Screens.Run("click Window/SettingConfigWindow/FPS", "frames 1");
                printer.Print();
                Assert.Contains(printer.lines, line => line.EndsWith("OnGUI 1: (hidden)"));
            });
        }
    }
}
