/*
 * Runs the whole game client in process against a StandInServer. StartGame starts the server,
 * records it in running, points the world's data path, port and account at it, and loads the
 * starter scene with World as its app class. RunUntil then drives frames until a condition holds,
 * and each test runs its game inside Isolated.Run. IsConnected and TestDisconnect on GameServer
 * aren't public and are reached by reflection, so renaming either breaks these tests at run time,
 * not at compile.
 */
using System;
using System.IO;
using System.Reflection;
using GameObj;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game from its start online, against the game server's stand-in on a free port.
    /// </summary>
    public class OnlineTests
    {
        /// <summary>The stand-in this domain's test started, stopped when the test ends.</summary>
        internal static StandInServer running;

        /// <summary>
        /// Same as the overload below, with the server's log discarded.
        /// </summary>
        internal static StandInServer StartGame(string account, string password)
        {
            return StartGame(account, password, TextWriter.Null);
        }

        /// <summary>Starts the stand-in on a free port, logging to log, and the game logging in there.</summary>
        internal static StandInServer StartGame(string account, string password, TextWriter log)
        {
            ServerOptions options = new ServerOptions();
            // Port 0 picks a free port, and World.ServerPort below takes the bound one from
            // server.Port after Start.
            options.port = 0;
            options.accountsFile = Path.Combine(WorldTests.DataFolder(), "gameserver/accounts.json");
            StandInServer server = new StandInServer(options, log);
            server.Start();
            // Recorded so a test can stop this server in the middle of a game through running.
            running = server;
            // These statics are set before StarterScene.Load, so the game it starts sees this
            // server and account.
            Application.dataPath = WorldTests.DataFolder();
            World.ServerPort = (ushort)server.Port;
            World.AccountName = account;
            World.Password = password;
            StarterScene.Settings settings = new StarterScene.Settings();
            settings.appClass = "GameWorld.World";
            StarterScene.Load(settings);
            return server;
        }

        /// <summary>Starts the game online as the account test (logging to log) and runs it to the town.</summary>
        internal static StandInServer StartInTown(TextWriter log)
        {
            StandInServer server = StartGame("test", "123456", log);
            // Waits for the town's GAME stage only. RunToTown also waits for an active servant.
            RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            return server;
        }

        private static bool Connected()
        {
            // If the method is renamed, GetMethod returns null and the call throws
            // NullReferenceException.
            return (bool)typeof(GameServer).GetMethod("IsConnected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GameServer.Instance, null);
        }

        internal static bool Shown(string text)
        {
            // The label's text must match exactly, so a label that only contains the message
            // doesn't count. FindObjectsOfType finds only active labels.
            foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
            {
                if (label.text == text)
                    return true;
            }
            return false;
        }

        /// <summary>Runs frames until done, giving the network real time between them, 10 s at most.</summary>
        internal static void RunUntil(Func<bool> done)
        {
            // The timeout is asserted before each frame, so a wait that never ends fails with
            // "timed out" after 10 s of wall time.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // Each frame advances game time by 0.1 s, so ten frames make one game second,
                // whatever the wall clock does.
                PlayerLoop.RunFrame(0.1f);
                System.Threading.Thread.Sleep(5);
            }
        }

        private static void RunToTown()
        {
            RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME && World.Instance.GameScene.GetActivedServant() != null);
        }

        [Fact]
        public void TheGameLogsInReachesTheTownAndReusesItsSessionAfterADrop()
        {
            Isolated.Run(() =>
            {
                StartGame("test", "123456");
                RunToTown();
                LocalPlayer player = World.Instance.RealLocalPlayer;
                // Account test plays role 20001, and its active servant in town is creature 1.
                Assert.Equal(20001L, player.PlayerData.id_);
                Assert.Equal(1L, World.Instance.GameScene.GetActivedServant().CreatureData.id_);

                // Drops the client's link through GameServer's non-public TestDisconnect.
                typeof(GameServer).GetMethod("TestDisconnect", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GameServer.Instance, null);
                RunUntil(() => !Connected());
                // Waits first for the drop, then for the client to connect again on its own.
                RunUntil(Connected);
                // The same LocalPlayer object shows the session was reused, not logged in afresh.
                Assert.Same(player, World.Instance.RealLocalPlayer);
                Assert.True(GameServer.Instance.SendRpcCall("GetShopInfo", (sbyte)1));
            });
        }

        [Fact]
        public void AMissionIsEnteredPassedAndLeftThroughTheServersRoom()
        {
            Isolated.Run(() =>
            {
                StartGame("test", "123456");
                RunToTown();
                ((SafeScene)World.Instance.GameScene).EnterRoom(201);
                // Entering room 201 replaces the town with a MissionScene of that number.
                RunUntil(() => World.Instance.GameScene is MissionScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Assert.Equal(201, World.Instance.GameScene.GetSceneNo());
                ((MissionScene)World.Instance.GameScene).SetMissionCompleted(true);
                // Marking the mission completed brings up the reward window.
                RunUntil(() => UIManager.Window<MissionRewardWindow>() != null && UIManager.Window<MissionRewardWindow>().IsShow());

                ((MissionScene)World.Instance.GameScene).ReturnTown();
                RunToTown();
                // ReturnTown leads back to town scene 101.
                Assert.Equal(101, World.Instance.GameScene.GetSceneNo());
            });
        }

        [Fact]
        public void ALinkDroppedAfterAPassedMissionAsksInWordsToConnectAgain()
        {
            Isolated.Run(() =>
            {
                StartInTown(TextWriter.Null);
                // The servants pass the first mission by themselves; then the server goes.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/BattleSelect", "click Window/BattleSelectWindow/Missions/Item0", "click Popup/MissionSelectPopUpWindow/Enter");
                RunUntil(Screens.Shown<MissionRewardWindow>);
                // Stops the server only after the reward window shows, so the drop happens after a
                // passed mission.
                running.Stop();
                RunUntil(() => Screens.Text(UIManager.Window<WaitingWindow>(), "Dialog/Message") == "与服务器的连接已断开，是否重新连接？");
            });
        }

        [Fact]
        public void ANewAccountCreatesItsRoleAndAWrongPasswordIsToldSo()
        {
            Isolated.Run(() =>
            {
                StartGame("newbie", "abc");
                RunToTown();
                // The new account's created role has exactly one fighting servant.
                Assert.Equal(1, World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.fight_servant_guid_.Count);
            });
            // The refused login runs in its own Isolated.Run, apart from the first game.
            Isolated.Run(() => RefusedLogin("test", "wrong", "密码错误"));
        }

        /// <summary>A login the server refuses: its message shows, no role enters and no wait goes on.</summary>
        private static void RefusedLogin(string account, string password, string message)
        {
            StartGame(account, password);
            RunUntil(() => Shown(message));
            // Twenty more frames, two game seconds, after the message, so a role that enters late
            // or a wait note that stays up would be caught.
            for (int i = 0; i < 20; ++i)
                PlayerLoop.RunFrame(0.1f);
            Assert.Null(World.Instance.RealLocalPlayer);
            Assert.Null(Screens.Text(UIManager.Window<WaitingWindow>(), "Wait/Note"));
        }

        [Fact]
        public void ASessionTheRestartedServerWontReuseGoesBackToTheLoginAndInAgain()
        {
            Isolated.Run(() =>
            {
                // Both servers write into this log, so it holds the whole history of the test.
                StringWriter log = new StringWriter();
                StandInServer server = StartInTown(log);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                server.Stop();
                ServerOptions options = new ServerOptions();
                options.port = server.Port;
                options.accountsFile = server.options.accountsFile;
                running = new StandInServer(options, log);
                // The new server takes the same port and accounts file. It refuses the client's
                // session reuse, so the client has to log in again.
                running.Start();
                // Waits for a different LocalPlayer in town, which only a fresh login creates.
                RunUntil(() => World.Instance.RealLocalPlayer != null && World.Instance.RealLocalPlayer != player && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Assert.Contains("session reuse refused", log.ToString());
                // Splitting on the line gives one more piece than there are matches, so Length - 1
                // counts logins: exactly two, one per server.
                Assert.Equal(2, log.ToString().Split(new string[] { "login test: 0" }, StringSplitOptions.None).Length - 1);
                // The old player's Transform is null, so its scene object was destroyed.
                Assert.Null(player.Transform);
            });
        }
    }
}
