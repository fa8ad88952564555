using System.Collections.Generic;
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
        public void TheNoticeWindowListsTheTitlesAndShowsTheOneChosen()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                Announcement first = new Announcement();
                first.title_ = "开服";
                first.text_ = "欢迎";
                Announcement second = new Announcement();
                second.title_ = "维护";
                second.text_ = "今晚维护";
                UIManager.Show<NoticeWindow>(new List<Announcement> { first, second });
                Transform view = UIManager.Window<NoticeWindow>().transform;
                Assert.Equal("开服", view.Find("Title").GetComponent<UILabel>().text);
                Screens.Run("click Window/NoticeWindow/Titles/Item1");
                Assert.Equal("今晚维护", view.Find("Info").GetComponent<UILabel>().text);
                Assert.Equal("维护", view.Find("Titles/Item1/Label").GetComponent<UILabel>().text);
            });
        }

        [Fact]
        public void TheSettingsOpenAgainAfterTheWayBackIsCancelledAndTheWayBackThenGoesToTheLoginAndIn()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting", "click Window/SettingConfigWindow/BackToSelect", "click MsgBox/MsgBoxWindow/Box/Cancel", "click HUD/SafeHUDWindow/TopRight/Setting");
                Assert.True(UIManager.Window<SettingConfigWindow>().gameObject.activeSelf);
                Screens.Run("click Window/SettingConfigWindow/BackToSelect", "click MsgBox/MsgBoxWindow/Box/Ok");
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer != null && World.Instance.RealLocalPlayer != player && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            });
        }

        [Fact]
        public void TheFpsSwitchShowsTheFrameRateLineOnTheScreenAndHidesIt()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                ScreenPrinter printer = new ScreenPrinter();
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Setting", "click Window/SettingConfigWindow/FPS", "frames 6");
                printer.Print();
                Assert.Contains(printer.lines, line => line.EndsWith("OnGUI 1: Current FPS: 10"));
                Screens.Run("click Window/SettingConfigWindow/FPS", "frames 1");
                printer.Print();
                Assert.Contains(printer.lines, line => line.EndsWith("OnGUI 1: (hidden)"));
            });
        }
    }
}
