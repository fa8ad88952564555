using System;
using System.IO;
using System.Reflection;
using CoreSystem.App;
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Calls by name (RPCs) between the game, started online, and the game server's stand-in on a
    /// free port: the reply handled, the purchase that is never paid, the dispatch by name.
    /// </summary>
    public class RpcTests
    {
        private static StandInServer StartGame(TextWriter log)
        {
            StandInServer server = OnlineTests.StartGame("test", "123456", log);
            RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            return server;
        }

        private static void RunUntil(Func<bool> done)
        {
            OnlineTests.RunUntil(done);
        }

        private static void RunFrames(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                PlayerLoop.RunFrame(0.1f);
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>Calls typed in the chat's console, which sends what it can't run itself to the server by name.</summary>
        private static void Console(string call)
        {
            Screens.Run("type Window/ChatWindow/Input " + call, "click Window/ChatWindow/Send");
        }

        [Fact]
        public void ItemUsesByNameAreCountedUpToWhatIsHeldABadCallIsRefusedOnTheSameLinkAndTheDaysResetClearsTheCounts()
        {
            Isolated.Run(() =>
            {
                StartGame(TextWriter.Null);
                Map<int, short> uses = World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_;
                Screens.Run("click HUD/SafeHUDWindow/Chat");
                Console("@UseItem 7 2 ()");
                RunUntil(() => uses.ContainsKey(7001));
                Assert.Equal((short)2, uses[7001]);
                Assert.Equal(1, World.Instance.RealLocalPlayer.GetItemCount(7001));

                Console("@UseItem 7 2 ()");
                RunUntil(() => OnlineTests.Shown("物品使用失败"));
                // Bad uses, then the day's reset on the same link: nothing was taken.
                Console("@UseItem 7 -10 ()");
                Console("@UseItem 50 1 ()");
                Console("@UseItem (2 1)");
                Console("@UpdateDaily ()");
                RunUntil(() => uses.Count == 0);
                Assert.Equal(1, World.Instance.RealLocalPlayer.GetItemCount(7001));
            });
        }

        /// <summary>
        /// The order is made and the client pays through the SDK, whose stand-in answers unpaid;
        /// no Recharge is sent. The host's SDK object goes with the Starter level, so the unpaid
        /// answer finds no receiver in the town: the test sees the payment asked for.
        /// </summary>
        [Fact]
        public void APurchaseWithTheSdkGoesToPay()
        {
            Isolated.Run(() =>
            {
                Application.platform = RuntimePlatform.Android;
                StartGame(TextWriter.Null);
                Assert.NotNull(AppInstance.sdkProxy);
                long gold = World.Instance.RealLocalPlayer.FullPlayerData.gold_money_;
                FieldInfo payCallback = AppInstance.sdkProxy.GetType().GetField("m_PayCallback", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.True(GameServer.Instance.SendRpcCall("RequestOrder", (short)60));
                RunUntil(() => payCallback.GetValue(AppInstance.sdkProxy) != null);
                RunFrames(5);
                Assert.Equal(gold, World.Instance.RealLocalPlayer.FullPlayerData.gold_money_);
            });
        }

        [Fact]
        public void TheRpcPoolDispatchesByTheHandlersName()
        {
            Isolated.Run(() =>
            {
                Type managerType = typeof(World).Assembly.GetType("GameWorld.RpcHandler.RpcManager");
                object manager = managerType.GetProperty("Instance").GetValue(null, null);
                managerType.GetMethod("Init").Invoke(manager, null);
                MethodInfo get = managerType.GetMethod("Get");
                foreach (string name in new string[] { "ItemOperationRsp", "ChangeEquipRsp", "RequestOrderRsp", "ChangeMoneyRsp", "EquipStrengthenRsp", "RequestAccumRechargeRewardRsp", "VipBuyLevelGiftRsp", "PlayerChangeRankRsp" })
                {
                    object func = get.Invoke(manager, new object[] { name });
                    Assert.NotNull(func);
                    Assert.Equal(name, ((EventCallType)func).Method.Name);
                }
                Assert.Null(get.Invoke(manager, new object[] { "DeleteItemRsp" }));
                Assert.Null(get.Invoke(manager, new object[] { "NoSuchRsp" }));
            });
        }
    }
}
