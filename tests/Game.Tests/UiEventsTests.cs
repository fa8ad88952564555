using System;
using System.IO;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Events;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The UI's events (007's UPPER_CASE UiEventTypes) reach the game's handlers (UiEventsHandler),
    /// registered by World at its start.
    /// </summary>
    public class UiEventsTests
    {
        [Fact]
        public void LeaveRoomFromAMissionReturnsToTheTownInLocalMode()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                World.Instance.ChangeScene(201);
                WorldTests.RunUntil(() => World.Instance.GameScene is MissionScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 100);

                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
                WorldTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 100);
                Assert.Equal(101, World.Instance.GameScene.GetSceneNo());
            });
        }

        [Fact]
        public void AChatMessageGoesToTheServerAsItsCall()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                ServerOptions options = new ServerOptions();
                options.port = 0;
                options.accountsFile = Path.Combine(WorldTests.DataFolder(), "gameserver/accounts.json");
                StandInServer server = new StandInServer(options, TextWriter.Synchronized(log));
                server.Start();
                try
                {
                    Application.dataPath = WorldTests.DataFolder();
                    World.ServerPort = (ushort)server.Port;
                    StarterScene.Settings settings = new StarterScene.Settings();
                    settings.appClass = "GameWorld.World";
                    StarterScene.Load(settings);
                    RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);

                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHAT_MESSAGE, (sbyte)1, "hello");
                    RunUntil(() => log.ToString().Contains("SendWorldChatMessage"));
                }
                finally
                {
                    server.Stop();
                }
            });
        }

        private static void RunUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                PlayerLoop.RunFrame(0.1f);
                System.Threading.Thread.Sleep(5);
            }
        }
    }
}
