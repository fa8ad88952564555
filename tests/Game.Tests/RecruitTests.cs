using System.IO;
using GameObj.Interfaces;
using GameServerStandIn;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The recruit window's seek-hero (求贤) draws and slots and the covenant hero choice, started
    /// online against the game server's stand-in and clicked as the player's touches come.
    /// </summary>
    public class RecruitTests
    {
        /// <summary>The seek token (招贤令) of the seek modes.</summary>
        private const int Token = 7003;

        /// <summary>Starts the game and opens the recruit window from the town HUD on its seek tab.</summary>
        private static StandInServer OpenRecruit()
        {
            StandInServer server = OnlineTests.StartInTown(TextWriter.Null);
            Screens.Run("click HUD/SafeHUDWindow/TopRight/Grid/Recruit");
            // The null check runs first, so IsShow is only called once the window object exists.
            OnlineTests.RunUntil(() => UIManager.Window<RecruitWindow>() != null && UIManager.Window<RecruitWindow>().IsShow());
            // One frame lets the tab switch take effect before a test clicks the seek buttons
            // under it.
            Screens.Run("click Window/RecruitWindow/Tabs/Seek", "frames 1");
            return server;
        }

        private static int Tokens()
        {
            return World.Instance.RealLocalPlayer.GetItemCount(Token);
        }

        [Fact]
        public void ASingleSeekStopsOnTheHeroDrawnAndTakesAToken()
        {
            Isolated.Run(() =>
            {
                OpenRecruit();
                RecruitWindow window = UIManager.Window<RecruitWindow>();
                Screens.Run("click Window/RecruitWindow/Seek/Single");
                // The gray mask coming up marks that the single draw's result is on screen.
                OnlineTests.RunUntil(() => window.gray_mask.activeSelf);
                Assert.Equal("赵云", Screens.Text(window, "Seek/Show/Name"));
                Assert.False(window.newTemplatePart.isRun);
                // The spend is polled rather than asserted, since the item count can update after
                // the result shows: 12 minus 1 leaves 11.
                OnlineTests.RunUntil(() => Tokens() == 11);
            });
        }

        [Fact]
        public void ATenSeekShowsTheHeroesDrawnAndLeavingFreesTheButtons()
        {
            Isolated.Run(() =>
            {
                OpenRecruit();
                RecruitWindow window = UIManager.Window<RecruitWindow>();
                Screens.Run("click Window/RecruitWindow/Seek/Ten");
                OnlineTests.RunUntil(() => window.newTenTemplates.show_object.activeSelf);
                // The ten-draw result lists two entries, one per class drawn.
                Assert.Equal(2, window.newShowTemplate.targetListView.Count);
                // The second button stays disabled while the ten-draw result is shown; leaving it
                // re-enables the button.
                Assert.True(window.newTemplatePart._btn_ctrl_2.Disabled);
                // A ten-draw takes ten tokens: 12 minus 10 leaves 2.
                OnlineTests.RunUntil(() => Tokens() == 2);
                // One frame after Leave lets the window clear the mask and re-enable the button
                // before the asserts.
                Screens.Run("click Window/RecruitWindow/Seek/TenResult/Panel/Leave", "frames 1");
                Assert.False(window.gray_mask.activeSelf);
                Assert.False(window.newTemplatePart._btn_ctrl_2.Disabled);
            });
        }

        [Fact]
        public void ATenSeekAndASingleSeekAddTheirHeroesToTheServantPackUnderTheirNames()
        {
            Isolated.Run(() =>
            {
                OpenRecruit();
                RecruitWindow window = UIManager.Window<RecruitWindow>();
                Screens.Run("click Window/RecruitWindow/Seek/Ten");
                OnlineTests.RunUntil(() => window.newTenTemplates.show_object.activeSelf && Tokens() == 2);
                // The table's two classes, each drawn once.
                Assert.Equal("求贤 x2", Screens.Text(window, "Seek/TenResult/Panel/Show/Name"));
                // Leave closes the ten-draw result so the single button can be clicked in the same
                // run.
                Screens.Run("click Window/RecruitWindow/Seek/TenResult/Panel/Leave", "click Window/RecruitWindow/Seek/Single");
                // The single draw takes one more token: 2 minus 1 leaves 1.
                OnlineTests.RunUntil(() => window.gray_mask.activeSelf && Tokens() == 1);
                // The four servants held, the two the ten-draw showed and the single one, each by its name.
                Screens.Run("click Window/RecruitWindow/Seek/Op", "frames 1");
                ServantPackWindow pack = UIManager.Window<ServantPackWindow>();
                // Items 0 to 6 must each carry one of the two names; the null name for Item7 shows
                // the list ends there.
                for (int i = 0; i < 7; ++i)
                    Assert.Contains(Screens.Text(pack, "List/Item" + i + "/Name"), new[] { "赵云", "关羽" });
                Assert.Null(Screens.Text(pack, "List/Item7/Name"));
            });
        }

        [Fact]
        public void DrawsAfterSwitchingModesAreChargedAsTheLabelsSay()
        {
            Isolated.Run(() =>
            {
                OpenRecruit();
                RecruitWindow window = UIManager.Window<RecruitWindow>();
                // The dearest mode chosen and left again: no mode, at no gold.
                Screens.Run("click Window/RecruitWindow/Seek/Right", "click Window/RecruitWindow/Seek/Right", "frames 1");
                Assert.Equal("0", Screens.Text(window, "Seek/GoldCostTen"));
                Screens.Run("click Window/RecruitWindow/Seek/Ten");
                OnlineTests.RunUntil(() => window.newTenTemplates.show_object.activeSelf && Tokens() == 2);
                // The ten-draw in no mode cost no gold, so the player's 100 gold is untouched.
                Assert.Equal(100, World.Instance.RealLocalPlayer.FullPlayerData.gold_money_);
                // From the cheapest mode to the middle one, whose 100 gold a single draw takes.
                Screens.Run("click Window/RecruitWindow/Seek/TenResult/Panel/Leave", "click Window/RecruitWindow/Seek/Left", "click Window/RecruitWindow/Seek/Middle", "frames 1");
                Assert.Equal("100", Screens.Text(window, "Seek/GoldCostSingle"));
                // In the middle mode a single draw costs 100 gold and a token.
                Screens.Run("click Window/RecruitWindow/Seek/Single");
                // The draw is polled until the gold falls 100 to 0 and the tokens fall 2 to 1.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.FullPlayerData.gold_money_ == 0 && Tokens() == 1);
            });
        }

        [Fact]
        public void ATenSeekWithFewerThanTenTokensIsNotSent()
        {
            Isolated.Run(() =>
            {
                OpenRecruit();
                RecruitWindow window = UIManager.Window<RecruitWindow>();
                Screens.Run("click Window/RecruitWindow/Seek/Ten");
                OnlineTests.RunUntil(() => window.newTenTemplates.show_object.activeSelf && Tokens() == 2);
                // With 2 tokens a second ten-draw cannot be paid. The five frames give any request
                // time to show.
                Screens.Run("click Window/RecruitWindow/Seek/TenResult/Panel/Leave", "click Window/RecruitWindow/Seek/Ten", "frames 5");
                // An enabled button and an unchanged token count together show no request went
                // out.
                Assert.False(window.newTemplatePart._btn_ctrl_2.Disabled);
                Assert.Equal(2, Tokens());
            });
        }

        [Fact]
        public void ASeekInAModeThePlayerCannotPayForIsNotSent()
        {
            Isolated.Run(() =>
            {
                OpenRecruit();
                RecruitWindow window = UIManager.Window<RecruitWindow>();
                Screens.Run("click Window/RecruitWindow/Seek/Right", "frames 1");
                // The dearest mode's 200 gold is more than the 100 held, so the label is wrapped
                // in the red color markup.
                Assert.Equal("[ff0000]200[-]", Screens.Text(window, "Seek/GoldCostSingle"));
                Screens.Run("click Window/RecruitWindow/Seek/Single", "frames 5");
                // The first button stays enabled and no token is taken, because the draw was never
                // sent.
                Assert.False(window.newTemplatePart._btn_ctrl_1.Disabled);
                Assert.Equal(12, Tokens());
            });
        }

        [Fact]
        public void AServantPickedFromThePackIsPlacedInTheSeekSlot()
        {
            Isolated.Run(() =>
            {
                OpenRecruit();
                RecruitWindow window = UIManager.Window<RecruitWindow>();
                // Op opens the servant pack; picking Item1 there chooses the servant for the seek
                // slot.
                Screens.Run("click Window/RecruitWindow/Seek/Op", "frames 1", "click Window/ServantPackWindow/List/Item1", "frames 1");
                // The slot's key 11 appears in seek_hero_column_ only once the server's reply has
                // been applied.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.seek_hero_column_.ContainsKey(11));
                OnlineTests.RunUntil(() => window.IsShow());
                // Picking closes the pack, which may leave it hidden or gone.
                Assert.True(UIManager.Window<ServantPackWindow>() == null || !UIManager.Window<ServantPackWindow>().IsShow());
                // The slot holds class 1102, the class the covenant test uses for 关羽.
                Assert.Equal((short)1102, World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.seek_hero_column_[11]);
                Assert.EndsWith("关羽", Screens.Text(window, "Seek/Slots/Slot11/Lock"));
            });
        }

        [Fact]
        public void FeaturedEquipmentPickedInTheMysteryShopIsSplitIntoTwiceItsSoulTwiceInARow()
        {
            Isolated.Run(() =>
            {
                StandInServer server = OnlineTests.StartInTown(TextWriter.Null);
                // Raising MYSTERY_ENTER_SHOP opens the shop directly, without a HUD click.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, 0L);
                OnlineTests.RunUntil(() => UIManager.Window<MysteryShopWindow>() != null && UIManager.Window<MysteryShopWindow>().IsShow());
                Screens.Run("click Window/MysteryShopWindow/Tabs/Equip", "frames 1", "click Window/MysteryShopWindow/Equip/List/Item0", "frames 1");
                MysteryShopWindow window = UIManager.Window<MysteryShopWindow>();
                // The preview shows the soul the first listed item would give when split.
                Assert.Equal("40", window.transform.Find("Equip/Preview").GetComponent<UILabel>().text);
                // The count of item 2001 is kept so the two splits can be checked as two items
                // taken.
                int swords = World.Instance.RealLocalPlayer.GetItemCount(2001);
                Screens.Run("click Window/MysteryShopWindow/Equip/Eat");
                // The first split brings the soul label to 540.
                OnlineTests.RunUntil(() => Screens.Text(window, "Equip/Soul") == "540");
                // The sword split has left the list and the picks: the next one splits alone.
                Screens.Run("click Window/MysteryShopWindow/Equip/List/Item0", "frames 1", "click Window/MysteryShopWindow/Equip/Eat");
                // The second split adds the same 40: 540 plus 40 gives 580.
                OnlineTests.RunUntil(() => Screens.Text(window, "Equip/Soul") == "580");
                Assert.Equal(swords - 2, World.Instance.RealLocalPlayer.GetItemCount(2001));
                // A refusal of the return code alone shows its tip.
                GrowthWindowTests.Push(server, "EquipSplitRsp", (short)ErrorNoDefs.eEN_EquipMixEquipNotFound);
                OnlineTests.RunUntil(() => OnlineTests.Shown("装备拆解失败"));
            });
        }

        [Fact]
        public void ACovenantHeroIsPaidInItsClassesCovenantChosenAndJoinsTheServantBag()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                CoreSystem.Basis.Map<short, int> covenant = World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.covenant_;
                // 关羽's covenant, none held, is short of its expend_covenant_ (10): refused.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COVENANT_RECRUIT, (short)1102);
                // The refusal tip shows the error code as its integer value.
                OnlineTests.RunUntil(() => OnlineTests.Shown("盟约招募失败：ErrorCode = " + (int)ErrorNoDefs.eEN_ItemCntNotEnough));
                // 赵云's is paid with 10 of the 30 held.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COVENANT_RECRUIT, (short)1101);
                // The paid recruit opens the choice window.
                OnlineTests.RunUntil(() => UIManager.Window<HandselWindow>() != null && UIManager.Window<HandselWindow>().IsShow());
                // 30 held minus the 10 paid leaves 20 for class 1101.
                Assert.Equal(20, covenant[1101]);
                // The window's Package label carries the class that was paid for.
                Assert.Equal("1101", UIManager.Window<HandselWindow>().transform.Find("Package").GetComponent<UILabel>().text);
                // Counts the servants of class 1102, so the choice that adds one can be checked.
                System.Func<int> guanYus = () => System.Linq.Enumerable.Count(World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.items_.Values, s => s.class_id_ == 1102);
                int servants = World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.items_.Count, held = guanYus();
                // The third choice is past the servant table's two classes: refused, the window stays.
                Screens.Run("click Popup/HandselWindow/Choice2", "frames 5");
                Assert.True(UIManager.Window<HandselWindow>().IsShow());
                Screens.Run("click Popup/HandselWindow/Choice1");
                // Choice1 is accepted, and the window closes once the reply lands.
                OnlineTests.RunUntil(() => UIManager.Window<HandselWindow>() == null || !UIManager.Window<HandselWindow>().IsShow());
                Assert.Equal(servants + 1, World.Instance.RealLocalPlayer.FullPlayerData.servant_bag_data_.items_.Count);
                // The bag grows by one servant, and it is of class 1102.
                Assert.Equal(held + 1, guanYus());
            });
        }
    }
}
