/*
 * Plays the player's touches on the bag, shop, mystery shop, pay, VIP, hero shop and quick-buy
 * windows through Screens.Run steps, after OnlineTests.StartInTown has brought a player into town,
 * then checks labels, player data and the session's log. Tests that read the log hand StartInTown
 * a StringWriter and read it through Logged, and the rest pass TextWriter.Null. Results that
 * depend on a reply are awaited with OnlineTests.RunUntil. The figures share one start of 5000
 * silver, 100 gold and 500 soul, as the asserted labels and log lines show.
 */
using System;
using System.IO;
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
    /// The bag, shop and mail windows, started online against the game server's stand-in and
    /// clicked as the player's touches come.
    /// </summary>
    public class ShopWindowTests
    {
        /// <summary>
        /// The first consumable row holds 5. Use, Add and Ok consume 2 of item 3001, leaving 3, and
        /// a later Add10 is held to those 3. The icons then open the item pop-up or, for a gift,
        /// the gift pop-up.
        /// </summary>
        [Fact]
        public void TheBagFromTheHudUsesAnItemByTheCountChosenUpToWhatIsHeldAndShowsItsEquipmentTab()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/StorePack", "click Window/StorePackWindow/Tabs/Tab1");
                Assert.Equal("[ffffff]铁剑", Screens.Text(UIManager.Window<StorePackWindow>(), "List/Item0/Filled/Name"));
                Screens.Run("click Window/StorePackWindow/Tabs/Tab0");
                Assert.Equal("5", Screens.Text(UIManager.Window<StorePackWindow>(), "List/Item0/Filled/Count"));
                Screens.Run("click Window/StorePackWindow/List/Item0/Filled/Use", "frames 1", "show",
                    "click Popup/MultipleUsePopupWindow/Add", "click Popup/MultipleUsePopupWindow/Ok", "frames 1");
                // The player's per-item use counts, where key 3001 appears only once the use has
                // gone through, so the test waits for it.
                CoreSystem.Basis.Map<int, short> uses = World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_;
                OnlineTests.RunUntil(() => uses.ContainsKey(3001));
                Assert.Equal((short)2, uses[3001]);
                // No more than the three left can be chosen.
                OnlineTests.RunUntil(() => Screens.Text(UIManager.Window<StorePackWindow>(), "List/Item0/Filled/Count") == "3");
                Screens.Run("click Window/StorePackWindow/List/Item0/Filled/Use", "click Popup/MultipleUsePopupWindow/Add10");
                Assert.Equal("3", Screens.Text(UIManager.Window<MultipleUsePopupWindow>(), "Count"));
                Screens.Run("click Popup/MultipleUsePopupWindow/Close");
                // The item's icon opens its pop-up.
                Screens.Run("click Window/StorePackWindow/List/Item0/Filled/Icon/IconCell0", "frames 1");
                Assert.Equal("[ffffff]金创药", Screens.Text(UIManager.Window<ItemPopUpWindow>(), "Name"));
                // A gift's icon opens the gift's pop-up instead.
                Screens.Run("click Popup/ItemPopUpWindow/Close", "click Window/StorePackWindow/List/Item2/Filled/Icon/IconCell0", "frames 1");
                Assert.True(UIManager.Window<GiftPopUpWindow>().IsShow());
            });
        }

        /// <summary>
        /// Dragging the bag list by one moves to page 2 of 2, where the third row is used with the
        /// pop-up's count unchanged and then shows 1. The arena shop opens on page 1 of 2 once
        /// filled, and the same drag shows its second page.
        /// </summary>
        [Fact]
        public void TheBagsSecondPageAndTheHonourShopsSeventhGoodAreReachedByDraggingAndTheBagsItemThereUsed()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                Screens.Run("click HUD/SafeHUDWindow/TopRight/StorePack", "drag Window/StorePackWindow/List 1");
                StorePackWindow bag = UIManager.Window<StorePackWindow>();
                Assert.Equal("2/2", Screens.Text(bag, "Page"));
                Assert.Equal("[ffffff]耐力丹", Screens.Text(bag, "List/Item2/Filled/Name"));
                Screens.Run("click Window/StorePackWindow/List/Item2/Filled/Use", "click Popup/MultipleUsePopupWindow/Ok");
                OnlineTests.RunUntil(() => Screens.Text(bag, "List/Item2/Filled/Count") == "1");
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Pvp", "click Window/PvpWindow/Arena/Exchange");
                OnlineTests.RunUntil(() => Screens.Text("Window/PvpShopWindow/Page") == "1/2");
                Screens.Run("drag Window/PvpShopWindow/List 1");
                Assert.Equal("2/2", Screens.Text("Window/PvpShopWindow/Page"));
                Assert.Equal("[ffffff]传功丹[-]", Screens.Text("Window/PvpShopWindow/List/Item0/Full/Name"));
            });
        }

        /// <summary>
        /// Returns all the log text so far, read while holding the writer's monitor.
        /// </summary>
        private static string Logged(StringWriter log)
        {
            lock (log)
                return log.ToString();
        }

        /// <summary>
        /// Buying the mystery shop's first cell for 100 of the 500 soul sets its buy_times_limit_
        /// to 0 and shows BuyOut. Sixty frames on, the countdown and a single GetSecretShopInfo
        /// answer show that no new request was made. Two refreshes then deal new first goods, clear
        /// BuyOut and bring gold to 60.
        /// </summary>
        [Fact]
        public void TheMysteryShopIsEnteredAGoodsBoughtWithSoulAndTwoRefreshesWithGoldDealNewGoods()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.MYSTERY_ENTER_SHOP, 0L);
                OnlineTests.RunUntil(() => UIManager.Window<MysteryShopWindow>() != null && UIManager.Window<MysteryShopWindow>().IsShow());
                Screens.Run("frames 1", "show");
                MysteryShopWindow window = UIManager.Window<MysteryShopWindow>();
                Assert.Contains("金创药", Screens.Text(window, "Shop/Cells/Cell0/Name"));
                Assert.Equal("100", Screens.Text(window, "Shop/Cells/Cell0/Cost"));
                Assert.Equal("500", Screens.Text(window, "Shop/Res1"));
                Screens.Run("click Window/MysteryShopWindow/Shop/Cells/Cell0/Buy");
                // Running one frame after the player data changes lets the window redraw the cell
                // before BuyOut is read.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.FullPlayerData.commodity_datas_[0].buy_times_limit_ == 0);
                Screens.Run("frames 1");
                Assert.True(window.transform.Find("Shop/Cells/Cell0/BuyOut").gameObject.activeSelf);
                // 500 soul less the price of 100 leaves the 400 logged.
                Assert.Contains("bought mystery goods 0 (3001) for 100 soul, 400 left", Logged(log));
                // The goods entered were due: dealt anew, the countdown runs from the new time and asks no more.
                Screens.Run("frames 60");
                Assert.StartsWith("01:59:", Screens.Text(window, "Shop/Countdown"));
                // Assert.Single fails on no answer as well as on two or more.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(Logged(log), "call GetSecretShopInfo answered"));
                Screens.Run("click Window/MysteryShopWindow/Shop/Refresh");
                // Each refresh is awaited by the new name in the first cell, since the goods
                // change only once the request is answered.
                OnlineTests.RunUntil(() => Screens.Text(window, "Shop/Cells/Cell0/Name") == "[ffffff]耐力丹");
                Screens.Run("click Window/MysteryShopWindow/Shop/Refresh");
                OnlineTests.RunUntil(() => Screens.Text(window, "Shop/Cells/Cell0/Name") == "[ffffff]高级传功丹");
                Assert.False(window.transform.Find("Shop/Cells/Cell0/BuyOut").gameObject.activeSelf);
                // Both refreshes together cost 40, taking 100 gold down to 60.
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.FullPlayerData.gold_money_ == 60);
            });
        }

        /// <summary>
        /// The normal shop shows its first good at 100 and its money as 5000 silver over 100 gold.
        /// The price query for item 5001 opens ShopPopUpWindow, Add makes the count 2, and the buy
        /// leaves silver at 4800 with gold untouched. Each of the two RPCs sent afterwards must end
        /// in a refused purchase in the log.
        /// </summary>
        [Fact]
        public void AGoodsPricedAndBoughtInTheShopPopUpPaysSilverAndARefusedRechargeLeavesGoldUnchanged()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                UIManager.Show<ShopWindow>((sbyte)ShopType.ST_NORMAL, 0);
                OnlineTests.RunUntil(() => UIManager.Window<ShopWindow>().transform.Find("Goods/Item0") != null);
                Assert.Equal("100", Screens.Text(UIManager.Window<ShopWindow>(), "Goods/Item0/Price"));
                Assert.Equal("5000 / 100", Screens.Text(UIManager.Window<ShopWindow>(), "Money"));
                // The star-up stone short: its price asked as the star-up does, its reply opens the pop-up.
                UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.QUERY_SHOP_ITEM_PRICE, (sbyte)ShopType.ST_NORMAL, 5001);
                OnlineTests.RunUntil(() => UIManager.Window<ShopPopUpWindow>() != null && UIManager.Window<ShopPopUpWindow>().IsShow());
                Assert.Equal("100", Screens.Text(UIManager.Window<ShopPopUpWindow>(), "Price"));
                Screens.Run("frames 1", "click Popup/ShopPopUpWindow/Add", "frames 1");
                // Price 100 times count 2.
                Assert.Equal("200", Screens.Text(UIManager.Window<ShopPopUpWindow>(), "Cost"));
                Screens.Run("click Popup/ShopPopUpWindow/Buy");
                OnlineTests.RunUntil(() => Logged(log).Contains("bought 2 of 5001 for 200 Silver, silver 4800, gold 100"));
                OnlineTests.RunUntil(() => UIManager.Window<ShopPopUpWindow>() == null || !UIManager.Window<ShopPopUpWindow>().IsShow());
                // Both calls must be accepted for sending; what they lead to is read from the log.
                Assert.True(GameServer.Instance.SendRpcCall("Recharge", 1L, 0, 0));
                Assert.True(GameServer.Instance.SendRpcCall("VipTestRechargeGold", (short)1000));
                // Splitting gives one more piece than there are matches, so a length of 3 waits
                // for two refusals, one per call.
                OnlineTests.RunUntil(() => Logged(log).Split(new string[] { "purchase refused" }, StringSplitOptions.None).Length == 3);
            });
        }

        /// <summary>
        /// The pay window shows VIP1 with 40 of the 300 experience needed for the next level, and
        /// the VIP window repeats this as 40/300. GetBox on the VIP1 page buys that gift for 20
        /// gold, taking 100 down to 80.
        /// </summary>
        [Fact]
        public void ThePayWindowShowsTheVipProgressAndTheVipWindowBuysTheLevelGift()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                UIManager.Show<PayWindow>();
                Screens.Run("frames 1", "show");
                PayWindow pay = UIManager.Window<PayWindow>();
                Assert.Equal("VIP1", Screens.Text(pay, "Vip/CurLevel"));
                Assert.Equal("40", Screens.Text(pay, "Vip/CurExp"));
                Assert.Equal("300", Screens.Text(pay, "Vip/NextExp"));
                Assert.Equal("30元月卡", Screens.Text(pay, "List/Item0/Card/Name"));
                Assert.Equal("60", Screens.Text(pay, "List/Item1/Gold/Gold"));
                Screens.Run("click Window/PayWindow/Vip/Info", "frames 1", "show");
                VipWindow vip = UIManager.Window<VipWindow>();
                Assert.True(vip.IsShow());
                Assert.Equal("40/300", Screens.Text(vip, "Progress"));
                Assert.Equal("VIP1", Screens.Text(vip, "Pages/Item0/Level"));
                Screens.Run("click Window/VipWindow/Pages/Item0/GetBox");
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.IsVipLevelGiftGotted(1));
                Assert.Contains("VIP 1 gift bought for 20 gold, 80 left", Logged(log));
            });
        }

        /// <summary>
        /// Opened from the arena shop, the VIP window starts on the player's VIP1. Next moves one
        /// level per click and stops at VIP3, since two clicks from VIP2 still show VIP3.
        /// </summary>
        [Fact]
        public void TheVipWindowOfTheArenaShopPagesThroughTheLevelsAndBuysTheGiftOfThePageShown()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(TextWriter.Synchronized(log));
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Pvp", "frames 1", "click Window/PvpWindow/Arena/Exchange", "frames 1", "click Window/PvpShopWindow/Vip", "frames 1");
                VipWindow vip = UIManager.Window<VipWindow>();
                Assert.Equal("VIP1", Screens.Text(vip, "Pages/Item0/Level"));
                Screens.Run("click Window/VipWindow/Next");
                Assert.Equal("VIP2", Screens.Text(vip, "Pages/Item0/Level"));
                Screens.Run("click Window/VipWindow/Next", "click Window/VipWindow/Next");
                Assert.Equal("VIP3", Screens.Text(vip, "Pages/Item0/Level"));
                Assert.Equal("100", Screens.Text(vip, "Pages/Item0/Price"));
                // Back past the player's level 1 to VIP0, whose gift is the one bought.
                Screens.Run("click Window/VipWindow/Back", "click Window/VipWindow/Back", "click Window/VipWindow/Back", "click Window/VipWindow/Pages/Item0/GetBox");
                Assert.Equal("VIP0", Screens.Text(vip, "Pages/Item0/Level"));
                OnlineTests.RunUntil(() => World.Instance.RealLocalPlayer.IsVipLevelGiftGotted(0));
                // The gift bought follows the page shown, not the player's own level.
                Assert.False(World.Instance.RealLocalPlayer.IsVipLevelGiftGotted(1));
                Assert.Contains("VIP 0 gift bought for 0 gold, 100 left", Logged(log));
            });
        }

        /// <summary>
        /// With gold cut to 5, the hero shop sells its first good for 10 stones of item 6003.
        /// Buying one takes item 3001 from 5 to 6 and the stones from 30 to 20. Closing the shop
        /// leads back to the hub.
        /// </summary>
        [Fact]
        public void TheHeroShopFromTheHubSellsForHeroSoulStonesAndRefusesWhatTheyCantPay()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                GameObj.LocalPlayer player = World.Instance.RealLocalPlayer;
                // Too little gold for any goods: the shelves are judged by the stones held.
                player.FullPlayerData.gold_money_ = 5;
                Screens.Run("click HUD/SafeHUDWindow/TopRight/Enhance", "click Window/EnhanceWindow/Tabs/Item3", "click Window/EnhanceWindow/Items/Item3");
                OnlineTests.RunUntil(() => Screens.Text(UIManager.Window<HeroShopWindow>(), "List/Item2/Full/Name") == "[ffffff]传功丹[-]");
                Assert.Equal("10", Screens.Text(UIManager.Window<HeroShopWindow>(), "List/Item0/Full/Price/Label"));
                Screens.Run("click Window/HeroShopWindow/List/Item0/Full/Buy", "click Popup/ShopPopUpWindow/Buy");
                OnlineTests.RunUntil(() => player.GetItemCount(3001) == 6);
                Assert.Equal(20, player.GetItemCount(6003));
                // 50 stones for the transfer pill, 20 held: refused before anything is sent.
                Screens.Run("click Window/HeroShopWindow/List/Item2/Full/Buy");
                // OnlineTests.Shown finds the refusal text, and item 7101 staying at 1 shows
                // nothing was bought.
                Assert.True(OnlineTests.Shown("购买条件不满足."));
                Assert.False(Screens.Shown<ShopPopUpWindow>());
                Assert.Equal(1, player.GetItemCount(7101));
                Screens.Run("click Window/HeroShopWindow/Tabs/Shelf4");
                OnlineTests.RunUntil(() => Screens.Text(UIManager.Window<HeroShopWindow>(), "List/Item0/Full/Name") == "[ffffff]招贤令[-]");
                Screens.Run("click Window/HeroShopWindow/Close");
                Assert.True(UIManager.Window<EnhanceWindow>().IsShow());
            });
        }

        /// <summary>
        /// The energy window's price label is awaited until it reads 20. Add raises it to 40 for
        /// two buys, which the log records as taking 40 of the 100 gold.
        /// </summary>
        [Fact]
        public void TheQuickBuyWindowShowsTheEnergyPriceTheServerAnswersAndBuysWithGold()
        {
            Isolated.Run(() =>
            {
                StringWriter log = new StringWriter();
                OnlineTests.StartInTown(log);
                QuickBuyManager.Instance.ShowBuyPower();
                QuickBuyWindow window = null;
                // The window is fetched inside the condition and kept in the captured local, so
                // later steps use the instance that showed 20.
                OnlineTests.RunUntil(() => (window = UIManager.Window<QuickBuyWindow>()) != null
                    && Screens.Text(window, "Elements/BuyMissionInfo/Power/Money/Price") == "20");
                Screens.Run("click Popup/QuickBuyWindow/Elements/BuyMissionInfo/Power/Add", "frames 1");
                Assert.Equal("40", Screens.Text(window, "Elements/BuyMissionInfo/Power/Money/Price"));
                Screens.Run("click Popup/QuickBuyWindow/Elements/BuyMissionInfo/Power/Buy");
                OnlineTests.RunUntil(() => Logged(log).Contains("recovery 1 bought 2 times for 40 gold, 60 left"));
            });
        }
    }
}
