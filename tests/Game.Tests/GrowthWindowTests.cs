using System;
using System.Collections;
using System.IO;
using System.Reflection;
using GameCommon;
using GameObj;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Events;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The growth jobs (equipment, servants, tasks) started online through the game-server
    /// stand-in: the requests the game sends and the replies and pushes it handles.
    /// </summary>
    public class GrowthWindowTests
    {
        private static StandInServer StartGame()
        {
            return StartGame(TextWriter.Null);
        }

        private static StandInServer StartGame(TextWriter log)
        {
            StandInServer server = OnlineTests.StartGame("test", "123456", log);
            OnlineTests.RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            return server;
        }

        private static void Click(params string[] lines)
        {
            ScreenCommands commands = ScreenCommands.Of(lines);
            while (!commands.Done)
            {
                commands.Step();
                PlayerLoop.RunFrame(0.1f);
            }
        }

        private static Transform Find(string path)
        {
            return GameObject.Find("UIRoot").transform.Find(path);
        }

        /// <summary>The stand-in calls the client's function by name on the one logged-in link.</summary>
        private static void Push(StandInServer server, string funcName, params object[] parameters)
        {
            FieldInfo field = typeof(StandInServer).GetField("sessions", BindingFlags.Instance | BindingFlags.NonPublic);
            Link link = null;
            foreach (Session session in ((IDictionary)field.GetValue(server)).Values)
            {
                if (session.link != null)
                    link = session.link;
            }
            Assert.NotNull(link);
            StandInServer.SendRpc(link, funcName, parameters);
        }

        [Fact]
        public void AnOpenedSkillOpIsSwitchedOnAndGoesToItsTraining()
        {
            Isolated.Run(() =>
            {
                StandInServer server = StartGame();
                try
                {
                    FullPlayerInfo data = World.Instance.RealLocalPlayer.FullPlayerData;
                    int bit = 1 << (int)SkillOpTypes.ULT_SKILL;
                    Push(server, "OnEnableSkillOp", (sbyte)SkillOpTypes.ULT_SKILL, true);
                    OnlineTests.RunUntil(() => (data.skills_switch_ & bit) != 0);
                    // Skill op 5's training is scene 101 in the config, when the servant has a
                    // skill for it.
                    if (World.Instance.RealLocalPlayer.CurrServant.GetSkillByOpType((sbyte)SkillOpTypes.ULT_SKILL) != 0)
                        OnlineTests.RunUntil(() => World.Instance.GameScene.GetSceneNo() == 101);
                    Push(server, "OnSkillTrainComplete", (sbyte)SkillOpTypes.ULT_SKILL);
                    OnlineTests.RunUntil(() => (data.skills_train_flag_ & bit) != 0);
                    Push(server, "OnEnableSkillOp", (sbyte)SkillOpTypes.ULT_SKILL, false);
                    OnlineTests.RunUntil(() => (data.skills_switch_ & bit) == 0);
                }
                finally
                {
                    server.Stop();
                }
            });
        }

        [Fact]
        public void AFinishedEmperorTaskSubmittedIsDelivered()
        {
            Isolated.Run(() =>
            {
                StandInServer server = StartGame();
                try
                {
                    TaskInfo tasks = World.Instance.RealLocalPlayer.FullPlayerData.emperor_task_datas_;
                    Assert.Equal((sbyte)1, tasks.task_states_[1].state_);
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SUBIMIT_EMPEROR_TASK, 1);
                    OnlineTests.RunUntil(() => tasks.delivered_.Contains(1));
                    Assert.False(tasks.task_states_.ContainsKey(1));
                    // Task 2 is still going: the stand-in doesn't deliver it.
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SUBIMIT_EMPEROR_TASK, 2);
                    Push(server, "SetEmperorTaskTrackData", 7L, 3);
                    OnlineTests.RunUntil(() => tasks.track_datas_.ContainsKey(7L));
                    Assert.Equal(3, tasks.track_datas_[7L]);
                    Assert.True(tasks.task_states_.ContainsKey(2));
                    Assert.DoesNotContain((short)2, tasks.delivered_);
                    Push(server, "UpdateEmperorTaskTrackData", 7L, 2);
                    OnlineTests.RunUntil(() => tasks.track_datas_[7L] == 5);
                }
                finally
                {
                    server.Stop();
                }
            });
        }

        [Fact]
        public void TheEmperorTaskWindowSubmitsAFinishedTaskAndShowsItTaken()
        {
            Isolated.Run(() =>
            {
                StandInServer server = StartGame();
                try
                {
                    TaskInfo tasks = World.Instance.RealLocalPlayer.FullPlayerData.emperor_task_datas_;
                    // No task to scroll to: the list shows from the top.
                    UIManager.Show<EmperorTaskWindow>((object)null);
                    OnlineTests.RunUntil(() => UIManager.Window<EmperorTaskWindow>() != null && UIManager.Window<EmperorTaskWindow>().IsShow());
                    // The finished task sorts first, ready to take; the going one offers the way
                    // to its mission.
                    Assert.True(Find("Window/EmperorTaskWindow/Tasks/Item0/Receive").gameObject.activeSelf);
                    Assert.Equal("x2", Find("Window/EmperorTaskWindow/Tasks/Item0/RewardCount").GetComponent<UILabel>().text);
                    Assert.True(Find("Window/EmperorTaskWindow/Tasks/Item1/Move").gameObject.activeSelf);
                    Click("click Window/EmperorTaskWindow/Tasks/Item0/Receive");
                    OnlineTests.RunUntil(() => tasks.delivered_.Contains(1));
                    OnlineTests.RunUntil(() => Find("Window/EmperorTaskWindow/Tasks/Item1/Already").gameObject.activeSelf);
                    Assert.True(Find("Window/EmperorTaskWindow/Tasks/Item0/Move").gameObject.activeSelf);
                }
                finally
                {
                    server.Stop();
                }
            });
        }

        [Fact]
        public void AServantsSkillOpenedFromItsPageAsksTheServerToLevelItUp()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                StandInServer server = StartGame(log);
                try
                {
                    ServantItemData servant = World.Instance.RealLocalPlayer.GetServantData(1);
                    // The skill page, as the enhance window's skill button opens it.
                    UIManager.Show<ServantInfoWindow>(servant, 1, 0);
                    OnlineTests.RunUntil(() => UIManager.Window<ServantInfoWindow>() != null && UIManager.Window<ServantInfoWindow>().IsShow());
                    Assert.True(Find("Window/ServantInfoWindow/Skills").gameObject.activeSelf);
                    Assert.False(Find("Window/ServantInfoWindow/Info").gameObject.activeSelf);
                    Click("click Window/ServantInfoWindow/Skills/List/Skill0");
                    OnlineTests.RunUntil(() => UIManager.Window<SkillPopUpWindow>() != null && UIManager.Window<SkillPopUpWindow>().IsShow());
                    Assert.Equal("破军斩", Find("Popup/SkillPopUpWindow/Name").GetComponent<UILabel>().text);
                    Assert.Equal("Lv.1", Find("Popup/SkillPopUpWindow/Level").GetComponent<UILabel>().text);
                    Click("click Popup/SkillPopUpWindow/LevelUp");
                    OnlineTests.RunUntil(() => { lock (log) return log.ToString().Contains("skill level-up of servant 1"); });
                }
                finally
                {
                    server.Stop();
                }
            });
        }

        [Fact]
        public void AServantsFatesShowWhichAreReachedAndOpenTheirIntroduction()
        {
            Isolated.Run(() =>
            {
                StandInServer server = StartGame();
                try
                {
                    ServantItemData servant = World.Instance.RealLocalPlayer.GetServantData(1);
                    UIManager.Show<ServantInfoWindow>(servant, 2, 0);
                    OnlineTests.RunUntil(() => UIManager.Window<ServantInfoWindow>() != null && UIManager.Window<ServantInfoWindow>().IsShow());
                    Assert.True(Find("Window/ServantInfoWindow/Fates").gameObject.activeSelf);
                    // Both partners of the first fate are in the bag; the second needs a sword the
                    // servant doesn't wear.
                    Assert.Equal("[33FF33]同袍之义", Find("Window/ServantInfoWindow/Fates/List/Fate0/Name").GetComponent<UILabel>().text);
                    Assert.Equal("[808080]神兵之缘", Find("Window/ServantInfoWindow/Fates/List/Fate1/Name").GetComponent<UILabel>().text);
                    Assert.False(Find("Window/ServantInfoWindow/Fates/List/Fate2").gameObject.activeSelf);
                    Assert.Equal("常山赵子龙，一身是胆。", Find("Window/ServantInfoWindow/Fates/Desc").GetComponent<UILabel>().text);
                    Click("click Window/ServantInfoWindow/Fates/List/Fate1");
                    OnlineTests.RunUntil(() => UIManager.Window<FateIntroductionPopUpWindow>() != null && UIManager.Window<FateIntroductionPopUpWindow>().IsShow());
                    Assert.Equal((short)2, UIManager.Window<FateIntroductionPopUpWindow>().requestDataArray[0]);
                }
                finally
                {
                    server.Stop();
                }
            });
        }

        [Fact]
        public void AServantsTrainingShowsItsPointsTrainsAndConfirmsAReset()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                StandInServer server = StartGame(log);
                try
                {
                    ServantItemData servant = World.Instance.RealLocalPlayer.GetServantData(1);
                    UIManager.Show<ServantInfoWindow>(servant, 3, 0);
                    OnlineTests.RunUntil(() => UIManager.Window<ServantInfoWindow>() != null && UIManager.Window<ServantInfoWindow>().IsShow());
                    // Attack: 3 ordinary and 1 strengthened point of the level's 10; one train
                    // item of the 3 in the bag.
                    Assert.Equal("4/10", Find("Window/ServantInfoWindow/Train/Attack/Count").GetComponent<UILabel>().text);
                    Assert.Equal("2", Find("Window/ServantInfoWindow/Train/Attack/Effect").GetComponent<UILabel>().text);
                    Assert.Equal("1/3", Find("Window/ServantInfoWindow/Train/Attack/Cost").GetComponent<UILabel>().text);
                    Assert.Equal("0/10", Find("Window/ServantInfoWindow/Train/HP/Count").GetComponent<UILabel>().text);
                    Click("click Window/ServantInfoWindow/Train/Attack/Train");
                    OnlineTests.RunUntil(() => { lock (log) return log.ToString().Contains("train 0 of servant 1"); });
                    Click("click Window/ServantInfoWindow/Train/Attack/Reset");
                    OnlineTests.RunUntil(() => UIManager.Window<TrainConfirmWindow>() != null && UIManager.Window<TrainConfirmWindow>().IsShow());
                    // No reset item in the bag: the buy panel shows; the reset gives back the
                    // strengthened point's 10 gold and 4 train items.
                    Assert.True(Find("Popup/TrainConfirmWindow/BuyTrainItem").gameObject.activeSelf);
                    Assert.Equal("元宝x10", Find("Popup/TrainConfirmWindow/ResetTrain/ReturnMoney").GetComponent<UILabel>().text);
                    Assert.Equal("训练符x4", Find("Popup/TrainConfirmWindow/ResetTrain/ReturnItemCount").GetComponent<UILabel>().text);
                    Click("click Popup/TrainConfirmWindow/BuyTrainItem/Buy");
                    OnlineTests.RunUntil(() => { lock (log) return log.ToString().Contains("training reset 0 of servant 1"); });
                }
                finally
                {
                    server.Stop();
                }
            });
        }

        [Fact]
        public void ATalentSelectedInTheTalentWindowIsLeveledUpThroughTheServer()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                StandInServer server = StartGame(log);
                try
                {
                    UIManager.Show<TalentWindow>(new TalentWindowLevelUpData(1));
                    OnlineTests.RunUntil(() => UIManager.Window<TalentWindow>() != null && UIManager.Window<TalentWindow>().IsShow());
                    // The talent servant 1 learned.
                    Assert.Equal("鹰眼", Find("Window/TalentWindow/Talents/Item0/Name").GetComponent<UILabel>().text);
                    Assert.Equal("已装备", Find("Window/TalentWindow/Talents/Item0/State").GetComponent<UILabel>().text);
                    Click("click Window/TalentWindow/Talents/Item0");
                    Assert.Equal("鹰眼", Find("Window/TalentWindow/Selected").GetComponent<UILabel>().text);
                    Click("click Window/TalentWindow/LevelUp");
                    OnlineTests.RunUntil(() => { lock (log) return log.ToString().Contains("talent level-up of 101 eating 0"); });
                    // The reply tips the success.
                    OnlineTests.RunUntil(() =>
                    {
                        FlyTipsWindow tips = UIManager.Window<FlyTipsWindow>();
                        Transform tip = tips != null ? tips.transform.Find("Tips/Tip0/Label") : null;
                        return tip != null && tip.GetComponent<UILabel>().text == "天赋升级成功";
                    });
                }
                finally
                {
                    server.Stop();
                }
            });
        }
    }
}
