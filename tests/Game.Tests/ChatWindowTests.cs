using System;
using System.Collections.Generic;
using System.IO;
using CoreSystem.App;
using EngineCommon.Components;
using GameCommon.Net;
using GameData.NetMsgDef;
using GameServerStandIn;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>The chat window and its "@" console, typed and clicked as the player would.</summary>
    public class ChatWindowTests
    {
        /// <summary>
        /// Each command is stepped, followed by one 0.1 s frame and a real 5 ms pause, until the
        /// command list reports done.
        /// </summary>
        private static void Run(params string[] lines)
        {
            ScreenCommands commands = ScreenCommands.Of(lines);
            while (!commands.Done)
            {
                commands.Step();
                PlayerLoop.RunFrame(0.1f);
                System.Threading.Thread.Sleep(5);
            }
        }

        [Fact]
        public void AWorldMessageComesBackFromTheServerAndTheConsoleSendsGmOrdersAndAnswersAMalformedCommandLocally()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartGame("test", "123456", log);
                // Waits for the world to exist and its scene to be the safe scene before opening
                // the window.
                OnlineTests.RunUntil(() => GameWorld.World.Instance != null && GameWorld.World.Instance.GameScene is GameWorld.Scene.SafeScene);
                UIManager.Show<ChatWindow>();
                // A world message goes to the server and comes back to every role, its sender's too.
                Run("type Window/ChatWindow/Input 大家好", "click Window/ChatWindow/Send");
                // Waits until the newest entry is the sent text; the sender check then expects the
                // role name "张三" for this account.
                OnlineTests.RunUntil(() => ChatWindow.word_ChatMessageList.Count > 0 && ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 1].msg_content_ == "大家好");
                Assert.Equal("张三", ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 1].sender_name_);
                // Sends a well-formed @gold(100), then a bare @gold.
                Run("type Window/ChatWindow/Input @gold(100)", "click Window/ChatWindow/Send", "type Window/ChatWindow/Input @gold", "click Window/ChatWindow/Send");
                // Waits for the server log to show the order.
                OnlineTests.RunUntil(() => log.ToString().Contains("GMOrderEvent"));
                // The window expects the malformed command's answer as the newest entry and the
                // gold order's success just before it.
                Assert.Contains("命令格式不正确", ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 1].msg_content_);
                Assert.Contains("命令执行成功", ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 2].msg_content_);
            });
        }

        [Fact]
        public void NineWorldMessagesSentBySendAndByEnterReachASecondClientAndAreAllReadInTheWindowByDraggingIt()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // A second client: the net layer logged in as rival and entered into its scene.
                NetManager net = new NetManager();
                List<string> heard = new List<string>();
                net.RegMsgHandler(MsgMiscBroadCastChatMessageGC.opCode, (linkID, buf) =>
                {
                    MsgMiscBroadCastChatMessageGC msg = new MsgMiscBroadCastChatMessageGC();
                    MsgHeader.GetMsg(buf, ref msg);
                    heard.Add(msg.body_.chat_info_.sender_name_ + msg.body_.chat_info_.msg_content_);
                });
                // Each Keep result is a function returning the response received for that op code,
                // or null until one arrives, which the pumps below wait on.
                Func<MsgLoginRespone> login = NetTests.Keep<MsgLoginRespone>(net, MsgLoginRespone.opCode);
                Func<MsgScenePlayerEnterSceneRespone> entered = NetTests.Keep<MsgScenePlayerEnterSceneRespone>(net, MsgScenePlayerEnterSceneRespone.opCode);
                NetServer second = NetTests.Connect(net, OnlineTests.running, new NetTests.Listener());
                second.Send(NetTests.Login("rival", "rival"));
                NetTests.Pump(net, () => login() != null);
                MsgScenePlayerEnterSceneRequest enter = new MsgScenePlayerEnterSceneRequest();
                // The enter request reuses the account id from the second client's login reply.
                enter.body_.account_id_ = login().body_.account_id_;
                enter.body_.player_id_ = 30001;
                second.Send(enter);
                NetTests.Pump(net, () => entered() != null);

                // Odd messages go by the input's Enter, even ones are typed and sent by Send.
                Screens.Run("click HUD/SafeHUDWindow/Chat", "frames 1");
                ChatWindow window = UIManager.Window<ChatWindow>();
                List<string> sent = new List<string>();
                for (int i = 1; i <= 9; ++i)
                {
                    string text = "第" + i + "条";
                    // Odd messages are typed into the input; even ones are set on the UIInput
                    // directly and sent with the Send button.
                    if (i % 2 == 1)
                    {
                        Screens.Run("type Window/ChatWindow/Input " + text);
                    }
                    else
                    {
                        window.transform.Find("Input").GetComponent<UIInput>().value = text;
                        Screens.Run("click Window/ChatWindow/Send");
                    }
                    sent.Add("张三" + text);
                    // The predicate also pumps the second client with net.Update, and waits until
                    // both it and the window hold as many messages as have been sent.
                    OnlineTests.RunUntil(() => { net.Update(); return heard.Count == sent.Count && ChatWindow.word_ChatMessageList.Count == sent.Count; });
                }
                Assert.Equal(sent, heard);
                // Item6 is the seventh row, and it shows 第7条, so the rows show the first seven of
                // the nine messages.
                Assert.Equal("第7条", Screens.Text(window, "Messages/Item6/Text"));
                // The eighth and ninth are read by dragging the list two rows on.
                Screens.Run("drag Window/ChatWindow/Messages 2");
                // Dragging two rows on shifts the seven rows to messages 3 through 9.
                Assert.Equal("第3条", Screens.Text(window, "Messages/Item0/Text"));
                Assert.Equal("第9条", Screens.Text(window, "Messages/Item6/Text"));
            });
        }

        [Fact]
        public void TheCameraCommandTurnsTheTownsCameraToFirstPersonAtTheSpeedGivenAndBack()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                // "@camera(fps,5)" switches to the first-person camera and sets its move speed to
                // 5; success is answered with a green-tagged message.
                Screens.Run("click HUD/SafeHUDWindow/Chat", "frames 1", "type Window/ChatWindow/Input @camera(fps,5)", "frames 1");
                FirstPersonCamera fps = AppInstance.sceneCamera.GetComponent<FirstPersonCamera>();
                ThirdPersonCamera tps = AppInstance.sceneCamera.GetComponent<ThirdPersonCamera>();
                Assert.True(fps.enabled && !tps.enabled);
                Assert.Equal(5f, fps.moveSpeed);
                Assert.StartsWith("[00ff00]命令执行成功", ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 1].msg_content_);
                // "@camera(tps)" turns the third-person camera back on and the first-person one
                // off.
                Screens.Run("type Window/ChatWindow/Input @camera(tps)", "frames 1");
                Assert.True(tps.enabled && !fps.enabled);
            });
        }
    }
}
