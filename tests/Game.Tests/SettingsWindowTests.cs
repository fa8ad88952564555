using System.Collections.Generic;
using CoreSystem.App;
using EngineCommon.Debugger;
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
    }
}
