using System.IO;
using GameObj;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>The hegemony window and its attack, online from the town as the player reaches them.</summary>
    public class HegemonyTests
    {
        private const string DEPART = "Window/HegemonyWindow/Mask/Depart/";
        private const string CAMP = "Window/HegemonyWindow/Mask/Camp/";
        private const string BUILDINGS = "Window/HegemonyWindow/Mask/ShuaiYin/Buildings/";

        /// <summary>
        /// Online in the town, the hegemony data asked for (UpdateHegemonyData, through the chat's
        /// console) and the window its reply shows.
        /// </summary>
        private static StandInServer OpenHegemony()
        {
            StandInServer server = OnlineTests.StartInTown(TextWriter.Null);
            Screens.Run("click HUD/SafeHUDWindow/Chat", "frames 2", "type Window/ChatWindow/Input @UpdateHegemonyData ()", "click Window/ChatWindow/Send");
            OnlineTests.RunUntil(() => Screens.Shown<HegemonyWindow>());
            return server;
        }

        [Fact]
        public void TheHegemonyWindowShowsItsPartsByTab()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                HegemonyWindow win = UIManager.Window<HegemonyWindow>();
                Assert.True(win.departPart.gameObject.activeSelf);
                Assert.Equal("准备出征", Screens.Text(DEPART + "Status"));

                Screens.Run("click Window/HegemonyWindow/Tabs/Camp");
                Assert.False(win.departPart.gameObject.activeSelf);
                Assert.Equal("1级", Screens.Text(CAMP + "BuildingLevel"));
                Assert.Equal("300", Screens.Text(CAMP + "HaveWood"));
                Assert.Equal("50/300", Screens.Text(CAMP + "MyPoint"));

                // The buildings' cards, filled from the table and the role's buildings.
                Screens.Run("click Window/HegemonyWindow/Tabs/ShuaiYin");
                Assert.Equal("校场", Screens.Text(BUILDINGS + "Card1/Name"));
                Assert.Equal("1", Screens.Text(BUILDINGS + "Card1/Level"));
                Assert.Equal("100", Screens.Text(BUILDINGS + "Card1/LevelUpCost"));
                Assert.Equal("300", Screens.Text(BUILDINGS + "WoodNum"));

                Screens.Run("click Window/HegemonyWindow/Tabs/Record");
                Assert.Contains("你抢夺了[00ff00]对手", Screens.Text("Window/HegemonyWindow/Mask/Record/List/Item0/Desc"));
                Screens.Run("click Window/HegemonyWindow/Mask/Record/BattleInfo");
                Assert.Equal("30", Screens.Text("Popup/HegemonyRecordInfoWindow/Labels/Spoils2"));
                Screens.Run("click Popup/HegemonyRecordInfoWindow/Close");

                Screens.Run("click Window/HegemonyWindow/Tabs/Defend");
                Assert.Equal("[fffeac]守将：[-]1/8", Screens.Text("Window/HegemonyWindow/Mask/Defend/DefendLabel"));
            });
        }

        [Fact]
        public void ARecordsCheckShowsTheOpponentsServants()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                Screens.Run("click Window/HegemonyWindow/Tabs/Record", "click Window/HegemonyWindow/Mask/Record/List/Item0/Check");
                // The row's opponent (the kept role "rival") and its fighting servants (GetRankServantByPlayerID).
                OnlineTests.RunUntil(Screens.Shown<RankServantInfoWindow>);
                Assert.Equal("2", Screens.Text("Popup/RankServantInfoWindow/Count"));
            });
        }

        [Fact]
        public void ABuildingsLevelUpIsPaidInWoodAndRefusedAtTheTop()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                Screens.Run("click Window/HegemonyWindow/Tabs/ShuaiYin", "click " + BUILDINGS + "LevelUpXiaoChang");
                OnlineTests.RunUntil(() => Screens.Text(BUILDINGS + "Card1/Level") == "2");
                Assert.Equal("200", Screens.Text(BUILDINGS + "WoodNum"));

                // At its highest level the 校场 is refused and keeps the wood; the camp's level-up after it is paid.
                Screens.Run("click " + BUILDINGS + "LevelUpXiaoChang", "click " + BUILDINGS + "LevelUpShuaiYin");
                OnlineTests.RunUntil(() => Screens.Text(BUILDINGS + "Card0/Level") == "2");
                Assert.Equal("2", Screens.Text(BUILDINGS + "Card1/Level"));
                Assert.Equal(100, World.Instance.RealLocalPlayer.GetItemCount(8001));
            });
        }

        [Fact]
        public void TheCampRaisesItsLevelAndGainsItsTaxUnlessUnderAttack()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                Screens.Run("click Window/HegemonyWindow/Tabs/Camp", "click " + CAMP + "LevelUp");
                // The stand-in raises the camp and pushes the data (HegeMonyChange), which flushes the camp.
                OnlineTests.RunUntil(() => Screens.Text(CAMP + "BuildingLevel") == "2级");
                Assert.Equal("200", Screens.Text(CAMP + "LevelUpCost"));
                Assert.Equal("+ 15", Screens.Text(CAMP + "Buff"));

                // Under attack (lock_) the tax isn't asked for.
                World.Instance.RealLocalPlayer.GetHegemonyComponent().hegemony_data.lock_ = 1;
                Screens.Run("click " + CAMP + "Tax", "frames 10");
                Assert.Equal("300/次", Screens.Text(CAMP + "ResSilver"));

                World.Instance.RealLocalPlayer.GetHegemonyComponent().hegemony_data.lock_ = 0;
                Screens.Run("click " + CAMP + "Tax");
                OnlineTests.RunUntil(() => Screens.Text(CAMP + "ResSilver") == "0/次");
                // The cooldown (gain_cd_limit_, 8 h) starts.
                Assert.Matches("^0(8:00:00|7:59:5[0-9])$", Screens.Text(CAMP + "CdTax"));
            });
        }

        [Fact]
        public void ABuildingsPanelGainsItsStoreOnceACooldown()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                Screens.Run("click Window/HegemonyWindow/Tabs/ShuaiYin", "click " + BUILDINGS + "EnterXiaoChang", "frames 2");
                string panel = "Window/HegemonySliderWindow/List/Item0/BHegemonyXiaoChangTemplate/";
                Assert.Equal("200[ffc823]/1000[-]", Screens.Text(panel + "InMoney"));
                Assert.Equal("X5", Screens.Text(panel + "ExeNum"));

                Screens.Run("click " + panel + "GainRoot/Gain", "frames 2");
                Assert.Equal("200", Screens.Text("Popup/HegemonyRewardGainWindow/Silver"));
                Screens.Run("click Popup/HegemonyRewardGainWindow/Gain");
                // The data pushed after the gain closes the pop-up and refreshes the panel.
                OnlineTests.RunUntil(() => !Screens.Shown<HegemonyRewardGainWindow>());
                Assert.Equal("0[ffc823]/1000[-]", Screens.Text(panel + "InMoney"));
                // The store went to the role: the silver, the wood and the 校场's item (8002).
                LocalPlayer player = World.Instance.RealLocalPlayer;
                Assert.Equal(5200, player.FullPlayerData.silver_money_);
                Assert.Equal(380, player.GetItemCount(8001));
                Assert.Equal(5, player.GetItemCount(8002));

                // Cooling down, the gain opens nothing.
                Screens.Run("click " + panel + "GainRoot/Gain", "frames 2");
                Assert.False(Screens.Shown<HegemonyRewardGainWindow>());
            });
        }

        [Fact]
        public void ADefenderDraggedOffIsTakenOffOnceConfirmed()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                Screens.Run("click Window/HegemonyWindow/Tabs/Defend");
                Assert.Equal("[fffeac]守将：[-]1/2", Screens.Text("Window/HegemonyWindow/Mask/Defend/Buildings/Building1/DefendHero"));
                // The drag of the camp's first defender ends (NGUI's message), then the box is confirmed.
                GameObject.Find("UIRoot").transform.Find("Window/HegemonyWindow/Mask/Defend/Buildings/Building1/Heroes/Slot0").gameObject.SendMessage("OnDragEnd", SendMessageOptions.RequireReceiver);
                Screens.Run("click MsgBox/MsgBoxWindow/Box/Ok");
                OnlineTests.RunUntil(() => Screens.Text("Window/HegemonyWindow/Mask/Defend/DefendLabel") == "[fffeac]守将：[-]0/8");
                Assert.Equal("[fffeac]守将：[-]0/2", Screens.Text("Window/HegemonyWindow/Mask/Defend/Buildings/Building1/DefendHero"));
                // The slot left tells that none guards it.
                Assert.Equal("未派驻", Screens.Text(UIManager.Window<HegemonyWindow>(), "Mask/Defend/Buildings/Building1/HeroLabels/Label0"));
            });
        }

        [Fact]
        public void TheCampsGuardPickedFromThePackMovesToTheEmptySlotClicked()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                Screens.Run("click Window/HegemonyWindow/Tabs/Defend", "click Window/HegemonyWindow/Mask/Defend/Buildings/Building2/Heroes/Slot1", "frames 1");
                Assert.True(Screens.Shown<ServantPackWindow>());
                // The third servant (guid 3) guards the camp.
                Screens.Run("click Window/ServantPackWindow/List/Item2", "frames 1");
                // The hegemony push that follows closes the pack; the defence tab shows the guard moved.
                OnlineTests.RunUntil(() => !Screens.Shown<ServantPackWindow>());
                Screens.Run("click Window/HegemonyWindow/Tabs/Defend", "frames 1");
                Assert.Equal("[fffeac]守将：[-]1/8", Screens.Text("Window/HegemonyWindow/Mask/Defend/DefendLabel"));
                Assert.Equal("[fffeac]守将：[-]0/2", Screens.Text("Window/HegemonyWindow/Mask/Defend/Buildings/Building1/DefendHero"));
                Assert.Equal("[fffeac]守将：[-]1/2", Screens.Text("Window/HegemonyWindow/Mask/Defend/Buildings/Building2/DefendHero"));
            });
        }

        [Fact]
        public void AMatchHoldsTheTabsUntilCancelled()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                HegemonyWindow win = UIManager.Window<HegemonyWindow>();
                Screens.Run("click " + DEPART + "Match");
                // The stand-in finds the kept role "rival" (MsgMiscHegemonyConfirmMatchGC).
                OnlineTests.RunUntil(() => Screens.Text(DEPART + "Opponent") != string.Empty);
                Assert.Equal("已找到对手", Screens.Text(DEPART + "Status"));
                // The opponent's point is the role's fight point.
                Assert.Equal("500", Screens.Text(DEPART + "OpponentPoint"));
                Assert.False(win.tabControl.GetComponentsInChildren<BoxCollider>(true)[1].enabled);
                Screens.Run("click Window/HegemonyWindow/Tabs/Camp");
                Assert.True(win.departPart.gameObject.activeSelf);

                Screens.Run("click " + DEPART + "Cancel");
                OnlineTests.RunUntil(() => HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_BEFORE);
                Assert.Equal(string.Empty, Screens.Text(DEPART + "Opponent"));
                Assert.True(win.tabControl.GetComponentsInChildren<BoxCollider>(true)[1].enabled);
            });
        }

        [Fact]
        public void AMatchCancelledWithAutoSearchOnIsFoundAgainAndConfirmed()
        {
            Isolated.Run(() =>
            {
                OpenHegemony();
                Screens.Run("click " + DEPART + "AutoSearch", "click " + DEPART + "Match");
                OnlineTests.RunUntil(() => Screens.Text(DEPART + "Opponent") != string.Empty);
                // The cancel answered turns auto-search off and searches again (a click on the match);
                // the opponent found is kept.
                Screens.Run("click " + DEPART + "Cancel");
                OnlineTests.RunUntil(() => !HegemonyDepartTemplate.isAutoSearch && HegemonyDepartTemplate.curStatus == DEPART_STATUS.MATCH_AFTER);
                Assert.Equal("已找到对手", Screens.Text(DEPART + "Status"));
                Assert.Equal("对手", Screens.Text(DEPART + "Opponent"));
                Screens.Run("click " + DEPART + "Confirm");
                OnlineTests.RunUntil(() => World.Instance.GameScene is HegemonyScene);
            });
        }

        /// <summary>Opens the hegemony window, matches an opponent and attacks it: the scene once it is playing.</summary>
        private static HegemonyScene AttackTheMatchedCamp()
        {
            OpenHegemony();
            Screens.Run("click " + DEPART + "Match");
            OnlineTests.RunUntil(() => Screens.Text(DEPART + "Opponent") != string.Empty);
            Screens.Run("click " + DEPART + "Confirm");
            OnlineTests.RunUntil(() => World.Instance.GameScene is HegemonyScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
            return (HegemonyScene)World.Instance.GameScene;
        }

        [Fact]
        public void AMatchedOpponentsCampIsAttackedToItsFallAndTheRewardClosedHome()
        {
            Isolated.Run(() =>
            {
                // The scene entered, the opponent's camp comes (MsgMiscHegemonyEnterSceneGC) and is built.
                HegemonyScene scene = AttackTheMatchedCamp();
                Assert.Equal(1, scene.GetGenPos());
                Assert.Single(scene.GetNpcs(1003));
                Assert.Equal(2, scene.GetNpcs(1001).Count);
                Assert.Equal("对手", scene.GetOtherServant(101).CreatureData.name_);

                // The servants' AI fights to the camp's fall (the scene's stage: MissionCompleted), the end is
                // reported (CheckMissionComplete) and the reward comes back; its close goes home.
                OnlineTests.RunUntil(() => Screens.Shown<HegemonyRewardWindow>());
                Assert.Equal("摧毁建筑 1/1", Screens.Text("HUD/UnsafeHUDWindow/Target"));
                Screens.Run("click Popup/HegemonyRewardWindow/Close");
                OnlineTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME);
                Assert.False(Screens.Shown<HegemonyRewardWindow>());
            });
        }

        [Fact]
        public void TheAttackersServantsFallInTurnAndTheLastEndsTheAttack()
        {
            Isolated.Run(() =>
            {
                HegemonyScene scene = AttackTheMatchedCamp();
                CreatureInfo guard = scene.GetOtherServant(101).CreatureData;

                scene.GetActivedServant().Kill(guard);
                // The next fighting servant is switched in.
                OnlineTests.RunUntil(() => scene.GetActivedServant().CreatureData.id_ == 2);
                Assert.False(Screens.Shown<HegemonyRewardWindow>());
                scene.GetActivedServant().Kill(guard);
                OnlineTests.RunUntil(() => Screens.Shown<HegemonyRewardWindow>());
            });
        }
    }
}
