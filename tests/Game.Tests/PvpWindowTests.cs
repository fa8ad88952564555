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
    /// <summary>The PvP and rank windows (issue 17), shown as the game shows them and clicked as the player's touches come.</summary>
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

        [Fact]
        public void TheRankWindowsTabsShowTheRankingsTheServerSends()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // The HUD's rank button opens the power tab; its ranking comes as MsgMiscRankListGC.
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Rank");
                TotalRankWindow win = UIManager.Window<TotalRankWindow>();
                Assert.True(win.battlePart.gameObject.activeSelf);
                OnlineTests.RunUntil(() => win.transform.Find("Parts/Battle/List/Item1") != null);
                Assert.Equal("张三", Screens.Text("Window/TotalRankWindow/Parts/Battle/List/Item0/playerName"));
                Assert.Equal("500", Screens.Text("Window/TotalRankWindow/Parts/Battle/List/Item1/playerLayer"));

                Screens.Run("click Window/TotalRankWindow/Tabs/Tower");
                Assert.False(win.battlePart.gameObject.activeSelf);
                OnlineTests.RunUntil(() => win.transform.Find("Parts/Tower/List/Item1") != null);
                Assert.Equal("0层", Screens.Text("Window/TotalRankWindow/Parts/Tower/List/Item0/playerLayer"));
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
                // MatchInstanceRsp (RpcHandlerPool.10): waiting for an opponent.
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
        public void TheArenasExchangeListsTheHonourShelfAndBuysItsGoodsWithGold()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(TextWriter.Synchronized(log));
                UIManager.Show<PvpWindow>();
                // The shelf asked for (2) is pushed by the stand-in, then its reply refreshes the shop.
                Screens.Run("click Window/PvpWindow/Arena/Exchange", "frames 1");
                OnlineTests.RunUntil(() => Screens.Text("Window/PvpShopWindow/List/Item0/Full/Name") == "[ffffff]金创药[-]");
                Assert.Equal("30", Screens.Text("Window/PvpShopWindow/List/Item0/Full/Price/Label"));
                Screens.Run("click Window/PvpShopWindow/List/Item0/Full/Buy", "frames 1", "click Popup/ShopPopUpWindow/Buy");
                OnlineTests.RunUntil(() => log.ToString().Contains("bought 1 of 3001 for 30 Gold"));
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
                // The arena's ranking (MsgMiscRankListGC, Command 2) fills the top three: no kept role
                // holds ranks 1 to 3 (they are 5 and 8), so each head tells it has none.
                OnlineTests.RunUntil(() => Screens.Text("Window/PvpWindow/Arena/Heads/One/Name") == "虚位以待");
            });
        }

        [Fact]
        public void AFightWithNoCountLeftBuysTheRecoveryItemAndThenOffersToUseIt()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(TextWriter.Synchronized(log));
                LocalPlayer player = World.Instance.RealLocalPlayer;
                player.FullPlayerData.offline_pvp_.enter_count_ = 0;
                player.OfflinePvpComponent.SetPvPList(new List<OfflinePvpRankData> { SceneTests.Opponent() });
                UIManager.Show<PvpWindow>();
                // No recovery item held: its price is asked of the arena's shelf (5) and shown.
                Screens.Run("click Window/PvpWindow/Arena/List/Item0/Fight");
                OnlineTests.RunUntil(() => Screens.Text("Popup/OfflinePvpBuyCountPopUpWindow/Price") == "10");
                Screens.Run("click Popup/OfflinePvpBuyCountPopUpWindow/Buy");
                OnlineTests.RunUntil(() => player.GetItemCount(30001) == 1);
                Assert.Contains("bought 1 of 30001 for 10 Gold", log.ToString());

                // Held now: the fight offers to use it, and the use takes it from the bag.
                Screens.Run("click Popup/OfflinePvpBuyCountPopUpWindow/Close", "click Window/PvpWindow/Arena/List/Item0/Fight");
                Assert.True(UIManager.Window<OfflinePvpUseCountPopUpWindow>().IsShow());
                Screens.Run("click Popup/OfflinePvpUseCountPopUpWindow/Use");
                OnlineTests.RunUntil(() => player.GetItemCount(30001) == 0);
                Assert.Equal(1, player.FullPlayerData.bag_data_.items_use_count_[30001]);
            });
        }

        [Fact]
        public void AnArenaRowsFightIsWonAgainstThatOpponentAndLeavesForTheTown()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                World.Instance.RealLocalPlayer.OfflinePvpComponent.SetPvPList(new List<OfflinePvpRankData> { SceneTests.Opponent() });
                UIManager.Show<PvpWindow>();
                Screens.Run("click Window/PvpWindow/Arena/List/Item0/Fight");
                // The stand-in enters the arena's scene, then names the opponent (OfflinePvpPlayerEnterScene).
                OnlineTests.RunUntil(() => World.Instance.GameScene is OfflinePvPScene && World.Instance.GameScene.GetOtherServant(101) != null);
                Assert.Equal(30001, World.Instance.RealLocalPlayer.OfflinePvpComponent.GetMatch().player_id_);

                // Both of the opponent's servants fall: the stand-in's reward is a win, rank 8 to 5.
                GameSceneBase arena = World.Instance.GameScene;
                arena.GetOtherServant(101).Kill(arena.GetActivedServant().CreatureData);
                OnlineTests.RunUntil(() => arena.GetOtherServant(102).Active);
                arena.GetOtherServant(102).Kill(arena.GetActivedServant().CreatureData);
                OnlineTests.RunUntil(() => UIManager.Window<OfflinePvpResultsWindow>() != null && UIManager.Window<OfflinePvpResultsWindow>().IsShow());
                Assert.Equal("8 -> 5", Screens.Text("Popup/OfflinePvpResultsWindow/Win/Label2"));
                Screens.Run("click Popup/OfflinePvpResultsWindow/Enter");
                OnlineTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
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
