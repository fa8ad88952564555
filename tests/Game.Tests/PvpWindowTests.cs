using System;
using System.Collections.Generic;
using System.IO;
using GameObj;
using GameObj.Components;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using GameObj.Interfaces;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Windows.Window;
using Xunit;

namespace Game.Tests
{
    /// <summary>The PvP and rank windows, shown as the game shows them and clicked as the player's touches come.</summary>
    public class PvpWindowTests
    {
        private static RankInfo Row(long id, string name, int key, short servantClass)
        {
            RankInfo info = new RankInfo();
            info.rank_keys_ = key;
            info.player_.id_ = id;
            info.player_.name_ = name;
            info.player_.level_ = 12;
            ServantItemData servant = new ServantItemData();
            servant.class_id_ = servantClass;
            info.fight_servants_[0] = servant;
            return info;
        }

        /// <summary>Clicks a rank row's check and reads the count of servants the server sent for it.</summary>
        private static string CheckedServants(string check)
        {
            Screens.Run("click " + check);
            OnlineTests.RunUntil(Screens.Shown<RankServantInfoWindow>);
            string count = Screens.Text("Popup/RankServantInfoWindow/Count");
            Screens.Run("click Popup/RankServantInfoWindow/Close");
            return count;
        }

        [Fact]
        public void TheRankWindowsFourTabsShowTheRankingsTheServerSendsAndEachRowsServants()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // The HUD's rank button opens the power tab; its ranking comes as MsgMiscRankListGC.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Rank");
                TotalRankWindow win = UIManager.Window<TotalRankWindow>();
                Assert.True(win.battlePart.gameObject.activeSelf);
                OnlineTests.RunUntil(() => win.transform.Find("Parts/Battle/List/Item2") != null);
                Assert.Equal("擂主", Screens.Text("Window/TotalRankWindow/Parts/Battle/List/Item0/playerName"));
                Assert.Equal("710", Screens.Text("Window/TotalRankWindow/Parts/Battle/List/Item1/playerLayer"));
                Assert.Equal("3", CheckedServants("Window/TotalRankWindow/Parts/Battle/List/Item0/Check"));

                // The arena's 100 ranks: the kept roles at theirs (1, 5, 8), OfflinePvPCfg's robot at the others.
                Screens.Run("click Window/TotalRankWindow/Tabs/Arena");
                OnlineTests.RunUntil(() => win.transform.Find("Parts/Arena/List/Item9") != null);
                Assert.Equal("擂主", Screens.Text("Window/TotalRankWindow/Parts/Arena/List/Item0/playerName"));
                Assert.Equal("对手", Screens.Text("Window/TotalRankWindow/Parts/Arena/List/Item4/playerName"));
                Assert.Equal("张三", Screens.Text("Window/TotalRankWindow/Parts/Arena/List/Item7/playerName"));
                Assert.Equal("神秘人", Screens.Text("Window/TotalRankWindow/Parts/Arena/List/Item1/playerName"));
                Assert.Equal("Lv.8", Screens.Text("Window/TotalRankWindow/Parts/Arena/List/Item1/playerLevel"));
                Assert.Equal("470", Screens.Text("Window/TotalRankWindow/Parts/Arena/List/Item1/playerLayer"));
                Assert.False(win.transform.Find("Parts/Arena/List/Item1/preview_enable").gameObject.activeSelf);
                Assert.Equal("2", CheckedServants("Window/TotalRankWindow/Parts/Arena/List/Item4/preview_enable/Check"));

                Screens.Run("click Window/TotalRankWindow/Tabs/Hegemony");
                OnlineTests.RunUntil(() => win.transform.Find("Parts/Hegemony/List/Item2") != null);
                Assert.Equal("50", Screens.Text("Window/TotalRankWindow/Parts/Hegemony/List/Item0/curPoint"));
                Assert.Equal("2", CheckedServants("Window/TotalRankWindow/Parts/Hegemony/List/Item0/Check"));

                Screens.Run("click Window/TotalRankWindow/Tabs/Tower");
                Assert.False(win.battlePart.gameObject.activeSelf);
                OnlineTests.RunUntil(() => win.transform.Find("Parts/Tower/List/Item2") != null);
                // The rival's three floors passed lead.
                Assert.Equal("对手", Screens.Text("Window/TotalRankWindow/Parts/Tower/List/Item0/playerName"));
                Assert.Equal("3层", Screens.Text("Window/TotalRankWindow/Parts/Tower/List/Item0/playerLayer"));
                Assert.Equal("3", CheckedServants("Window/TotalRankWindow/Parts/Tower/List/Item2/Check"));
            });
        }

        [Fact]
        public void TheBetArenasPopUpJoinsAndLeavesTheMatchQueue()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(TextWriter.Synchronized(log));
                UIManager.Show<PvpWindow>();
                Screens.Run("frames 5");
                UIManager.Show<PvpPopUpWindow>(PRESSTYPE.ENTER_GOLD1, 100);
                Assert.Equal("100", Screens.Text("Popup/PvpPopUpWindow/EnterItem/Down"));
                Screens.Run("click Popup/PvpPopUpWindow/BeginMatch");
                OnlineTests.RunUntil(() => log.ToString().Contains("match queue joined, kind 1"));
                // MatchInstanceRsp (RpcHandlerPool.Scene): waiting for an opponent.
                OnlineTests.RunUntil(() => BetBucketTabElement.curStatus == PVP_STATUS.WAITING);
                // The arena's window gives way to the HUD's match clock, which counts the wait.
                Assert.True(UIManager.Window<PvpWindow>() == null || !UIManager.Window<PvpWindow>().IsShow());
                Screens.Run("frames 11");
                Assert.Equal("00:01", Screens.Text("HUD/SafeHUDWindow/PvpFloat/Time"));

                UIManager.Show<PvpPopUpWindow>(PRESSTYPE.LEAVE_GOLD1, 100);
                Assert.Equal("20", Screens.Text("Popup/PvpPopUpWindow/LeaveItem/Up"));
                Assert.Equal("80", Screens.Text("Popup/PvpPopUpWindow/LeaveItem/Down"));
                Screens.Run("click Popup/PvpPopUpWindow/CancelMatch");
                OnlineTests.RunUntil(() => log.ToString().Contains("match queue left"));
                OnlineTests.RunUntil(() => BetBucketTabElement.curStatus == PVP_STATUS.IDLE && BetBucketTabElement.curType == PVPTYPE.IDLE);
            });
        }

        [Fact]
        public void TheBetArenasMatchIsConfirmedFoughtAgainstTheOpponentsServantsAndEnded()
        {
            Isolated.Run(() =>
            {
                StandInServer server = OnlineTests.StartInTown(TextWriter.Null);
                server.options.pvpFightSeconds = 1;
                UIManager.Show<PvpWindow>();
                Screens.Run("frames 5");
                UIManager.Show<PvpPopUpWindow>(PRESSTYPE.ENTER_GOLD1, 100);
                Screens.Run("click Popup/PvpPopUpWindow/BeginMatch");
                // The opponent found (MsgScenePlayerMatchInstanceSuccessGC, then state 3): 710 against 500, within the 500 that counts as equal.
                OnlineTests.RunUntil(() => BetBucketTabElement.curStatus == PVP_STATUS.BATTLE);
                Assert.Equal("您匹配到 [00ffff]实力相当[-] 的对手!!!", Screens.Text("Popup/PvpPopUpBattleWindow/Status"));
                Screens.Run("click Popup/PvpPopUpBattleWindow/Enter");

                // The PvP scene; the opponent comes (MsgPlayerEnterAoi) with its servants in the other camp.
                OnlineTests.RunUntil(() => World.Instance.GameScene is PvpScene && World.Instance.GameScene.GetOtherServant(101) != null);
                GameSceneBase arena = World.Instance.GameScene;
                Assert.True(arena.GetActivedServant().IsEnemy(arena.GetOtherServant(101)));
                arena.GetOtherServant(101).Kill(arena.GetActivedServant().CreatureData);
                OnlineTests.RunUntil(() => arena.GetOtherServant(102).Active);

                // The stand-in's clock ends the fight (MsgScenePvpOverGC): the win, its point and the 5 s clock.
                OnlineTests.RunUntil(() => arena.SceneStage == SceneStageTypes.EXITING);
                Assert.Equal("00:05", Screens.Text("HUD/UnsafeHUDWindow/CountDown"));
                OnlineTests.RunUntil(() => OnlineTests.Shown("You Win!!! 小伙发挥得不错!你获得了1点积分！"));
                OnlineTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            });
        }

        [Fact]
        public void TheBattlePopUpsCountdownCancelsTheMatchWhenItRunsOut()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(TextWriter.Synchronized(log));
                GameServer.Instance.SendRpcCall("MatchInstance", (sbyte)1);
                OnlineTests.RunUntil(() => BetBucketTabElement.curStatus == PVP_STATUS.BATTLE);
                // PvpDataCfg's left_time (10 s) runs out unconfirmed: the match is cancelled.
                OnlineTests.RunUntil(() => BetBucketTabElement.curStatus == PVP_STATUS.IDLE);
                Assert.Contains("match queue left", log.ToString());
                Assert.True(UIManager.Window<PvpPopUpBattleWindow>() == null || !UIManager.Window<PvpPopUpBattleWindow>().IsShow());
            });
        }

        [Fact]
        public void InThePvpSceneTheLocalServantsFallInTurnUntilNoneIsLeft()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                GameServer.Instance.SendRpcCall("MatchInstance", (sbyte)1);
                OnlineTests.RunUntil(() => BetBucketTabElement.curStatus == PVP_STATUS.BATTLE);
                GameServer.Instance.SendRpcCall("ConfirmMatchInstance");
                OnlineTests.RunUntil(() => World.Instance.GameScene is PvpScene && World.Instance.GameScene.GetOtherServant(101) != null);
                GameSceneBase arena = World.Instance.GameScene;
                Assert.False(arena.GetActivedServant().IsEnemy(arena.GetLocalServant(2)));

                // A death switches in the next living servant at once, a switch just made
                // notwithstanding; the last death leaves the player with none.
                BaseObjectInfo killer = arena.GetOtherServant(101).CreatureData;
                arena.GetRealLocalPlayer().StartSwitchCD();
                arena.GetActivedServant().Kill(killer);
                OnlineTests.RunUntil(() => arena.GetActivedServant().CreatureData.id_ == 2);
                arena.GetActivedServant().Kill(killer);
                Assert.True(arena.GetRealLocalPlayer().IsAllServantDie);
            });
        }

        [Fact]
        public void TheArenasExchangeListsTheHonourShelfAndBuysItsGoodsWithTheArenasCoins()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // Too little gold for any goods: the shelf is judged by the coins held.
                World.Instance.RealLocalPlayer.FullPlayerData.gold_money_ = 5;
                UIManager.Show<PvpWindow>();
                // The shelf asked for (2) is pushed by the stand-in, then its reply refreshes the shop.
                Screens.Run("click Window/PvpWindow/Arena/Exchange", "frames 1");
                OnlineTests.RunUntil(() => Screens.Text("Window/PvpShopWindow/List/Item0/Full/Name") == "[ffffff]金创药[-]");
                Assert.Equal("30", Screens.Text("Window/PvpShopWindow/List/Item0/Full/Price/Label"));
                // Seven goods, six a page.
                Assert.Equal("1/2", Screens.Text("Window/PvpShopWindow/Page"));
                Assert.NotNull(Screens.Text(UIManager.Window<PvpShopWindow>(), "List/Item5/Full/Name"));
                Assert.Null(UIManager.Window<PvpShopWindow>().transform.Find("List/Item6"));
                // Paid in the arena's coins (PvpDataCfg's reward item), 50 held; the gold stays.
                Assert.Equal("50", Screens.Text("Window/PvpShopWindow/OwnGold"));
                Screens.Run("click Window/PvpShopWindow/List/Item0/Full/Buy", "frames 1", "click Popup/ShopPopUpWindow/Buy");
                OnlineTests.RunUntil(() => Screens.Text("Window/PvpShopWindow/OwnGold") == "20");
                Assert.Equal("6", Screens.Text("Window/PvpShopWindow/List/Item0/Full/Own"));
                Assert.Equal(5, World.Instance.RealLocalPlayer.FullPlayerData.gold_money_);
                // The next goods costs 40 of the 20 left: refused before anything is sent.
                Screens.Run("click Window/PvpShopWindow/List/Item1/Full/Buy", "frames 1");
                Assert.True(OnlineTests.Shown("购买条件不满足."));
                Assert.False(Screens.Shown<ShopPopUpWindow>());
                Assert.Equal("20", Screens.Text("Window/PvpShopWindow/OwnGold"));
            });
        }

        [Fact]
        public void TheArenaTabListsTheOpponentsAndTheTopThreeTheServerSends()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // The HUD's button opens the window, which asks for the opponents; the server's list
                // (the kept role of rival) fills the tab.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Pvp");
                Assert.Equal(PvpWindow.PvpWindowTagType.ArenaTab, PvpWindow.CurTag);
                OnlineTests.RunUntil(() => UIManager.Window<PvpWindow>().transform.Find("Arena/List/Item0") != null);
                Assert.Equal("对手", Screens.Text("Window/PvpWindow/Arena/List/Item0/Name"));
                Assert.Equal("Lv.10", Screens.Text("Window/PvpWindow/Arena/List/Item0/Level"));
                Assert.Equal("战斗力：500", Screens.Text("Window/PvpWindow/Arena/List/Item0/FightPoint"));
                Assert.Equal("战斗力：950", Screens.Text("Window/PvpWindow/Arena/List/Item1/FightPoint"));
                // The arena's ranking (MsgMiscRankListGC, Command 2) fills the top three: the kept
                // role of rank 1; no kept role holds ranks 2 and 3, so their heads tell they have none.
                OnlineTests.RunUntil(() => Screens.Text("Window/PvpWindow/Arena/Heads/One/Name") == "擂主");
                Assert.Equal("虚位以待", Screens.Text("Window/PvpWindow/Arena/Heads/Two/Name"));
            });
        }

        /// <summary>
        /// Opens the arena's window from the HUD and fights the row's opponent by that button: the
        /// servants fight by AI until the results window shows.
        /// </summary>
        private static void Fight(string button)
        {
            Screens.Run("click HUD/SafeHUDWindow/TopRight/Pvp");
            OnlineTests.RunUntil(() => UIManager.Window<PvpWindow>().transform.Find("Arena/List/Item1") != null);
            Screens.Run("click Window/PvpWindow/Arena/List/" + button);
            OnlineTests.RunUntil(() => World.Instance.GameScene is OfflinePvPScene);
            OnlineTests.RunUntil(Screens.Shown<OfflinePvpResultsWindow>);
        }

        /// <summary>The results window's Enter: back in the town, with nothing of the arena or the fight left.</summary>
        private static void BackInTown()
        {
            Screens.Run("click Popup/OfflinePvpResultsWindow/Enter");
            OnlineTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            Assert.False(Screens.Shown<PvpWindow>() || Screens.Shown<OfflinePvpResultsWindow>() || Screens.Shown<WaitingWindow>());
        }

        [Fact]
        public void TwoArenaFightsInARowShowTheNewRankAndOneFightFewerEach()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // The win over the rival of rank 5 swaps the two ranks.
                Fight("Item0/Fight");
                Assert.Equal("8 -> 5", Screens.Text("Popup/OfflinePvpResultsWindow/Win/Label2"));
                BackInTown();

                // The new rank (PlayerChangeRankRsp), a fight fewer; the rival ranks behind now,
                // offered by the second button. Its win changes no rank.
                Fight("Item0/Fight2");
                Assert.Equal("当前排名无变化", Screens.Text("Popup/OfflinePvpResultsWindow/Win/Label1"));
                Assert.Equal("", Screens.Text("Popup/OfflinePvpResultsWindow/Win/Label2"));
                BackInTown();
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Pvp");
                Assert.Equal("5", Screens.Text("Window/PvpWindow/Arena/Info/Rank"));
                Assert.Equal("[ffffff]3/5[-]", Screens.Text("Window/PvpWindow/Arena/Info/Count"));
            });
        }

        [Fact]
        public void ANewRoleFightsInTheArenaWithTheDaysFightsARankAfterTheLastAndItsFightPoint()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartGame("newbie", "abc");
                OnlineTests.RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Fight("Item1/Fight");
                BackInTown();
                // The kept ranks are 1, 5 and 8; its one servant's fight point is 120 + 20 + 900 / 10.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Pvp");
                Assert.Equal("9", Screens.Text("Window/PvpWindow/Arena/Info/Rank"));
                Assert.Equal("230", Screens.Text("Window/PvpWindow/Arena/Info/FightPoint"));
                Assert.Equal("[ffffff]4/5[-]", Screens.Text("Window/PvpWindow/Arena/Info/Count"));
            });
        }

        [Fact]
        public void TheChampionLogsInToTheTownAndBeatsTestInTheArena()
        {
            Isolated.Run(() =>
            {
                // The champion's role (job 2) enters the town; test, of rank 8, is its list's first row.
                OnlineTests.StartGame("champion", "champion");
                OnlineTests.RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Fight("Item0/Fight2");
                Assert.Equal("当前排名无变化", Screens.Text("Popup/OfflinePvpResultsWindow/Win/Label1"));
                BackInTown();
            });
        }

        [Fact]
        public void TheFightsTakenDownToNoneAreBoughtBackWithTheRecoveryItemAndItsUse()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                // Each fight lost to the champion keeps the rank and takes a fight.
                for (int i = 0; i < 5; ++i)
                {
                    Fight("Item1/Fight");
                    Assert.Equal("挑战失败", Screens.Text("Popup/OfflinePvpResultsWindow/Lost/Label"));
                    BackInTown();
                }

                // No recovery item held: the fight button offers to buy one at the arena shelf's (5) price.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Pvp");
                Assert.Equal("8", Screens.Text("Window/PvpWindow/Arena/Info/Rank"));
                Assert.Equal("[ff0000]0/5[-]", Screens.Text("Window/PvpWindow/Arena/Info/Count"));
                Screens.Run("click Window/PvpWindow/Arena/List/Item1/Fight");
                OnlineTests.RunUntil(() => Screens.Text("Popup/OfflinePvpBuyCountPopUpWindow/Price") == "10");
                Screens.Run("click Popup/OfflinePvpBuyCountPopUpWindow/Buy");
                OnlineTests.RunUntil(() => player.GetItemCount(30001) == 1);
                Assert.Equal(90, player.FullPlayerData.gold_money_);

                // Held now: the fight button offers to use it, which gives the day's fights back.
                Screens.Run("click Popup/OfflinePvpBuyCountPopUpWindow/Close", "click Window/PvpWindow/Arena/List/Item1/Fight");
                Assert.True(Screens.Shown<OfflinePvpUseCountPopUpWindow>());
                Screens.Run("click Popup/OfflinePvpUseCountPopUpWindow/Use");
                OnlineTests.RunUntil(() => player.GetItemCount(30001) == 0);
                OnlineTests.RunUntil(() => Screens.Text("Window/PvpWindow/Arena/Info/Count") == "[ffffff]5/5[-]");
                Assert.Equal(1, player.FullPlayerData.bag_data_.items_use_count_[30001]);
            });
        }

        [Fact]
        public void APvpRankRowsCheckShowsThePlayersServantsTheServerSends()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(TextWriter.Synchronized(log));
                RankComponent.Rank_Pvp = new List<RankInfo> { Row(30001, "李四", 1500, 1101) };
                UIManager.Show<PvpRankListWindow>();
                Assert.Equal("李四", Screens.Text("Window/PvpRankListWindow/List/Item0/playerName"));
                Assert.Equal("1500", Screens.Text("Window/PvpRankListWindow/List/Item0/curPoint"));
                // The row's check asks the server for that player's servants; their push opens the servant window.
                Screens.Run("click Window/PvpRankListWindow/List/Item0/Check");
                OnlineTests.RunUntil(() => UIManager.Window<RankServantInfoWindow>() != null && UIManager.Window<RankServantInfoWindow>().IsShow());
                Assert.Equal("2", Screens.Text("Popup/RankServantInfoWindow/Count"));
                Screens.Run("click Popup/RankServantInfoWindow/Close");
                Assert.False(UIManager.Window<RankServantInfoWindow>() != null && UIManager.Window<RankServantInfoWindow>().IsShow());
            });
        }
    }
}
