using System.IO;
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
                OnlineTests.RunUntil(() => GameWorld.World.Instance != null && GameWorld.World.Instance.GameScene is GameWorld.Scene.SafeScene);
                UIManager.Show<ChatWindow>();
                // A world message goes to the server and comes back to every role, its sender's too.
                Run("type Window/ChatWindow/Input 大家好", "click Window/ChatWindow/Send");
                OnlineTests.RunUntil(() => ChatWindow.word_ChatMessageList.Count > 0 && ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 1].msg_content_ == "大家好");
                Assert.Equal("张三", ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 1].sender_name_);
                Run("type Window/ChatWindow/Input @gold(100)", "click Window/ChatWindow/Send", "type Window/ChatWindow/Input @gold", "click Window/ChatWindow/Send");
                OnlineTests.RunUntil(() => log.ToString().Contains("GMOrderEvent"));
                Assert.Contains("命令格式不正确", ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 1].msg_content_);
                Assert.Contains("命令执行成功", ChatWindow.word_ChatMessageList[ChatWindow.word_ChatMessageList.Count - 2].msg_content_);
            });
        }
    }
}
