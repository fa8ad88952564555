/*
 * Tests how changes pushed by the server to the bag, money and servants land on the local player
 * and raise its dirty flags. Two tests make real purchases and use items against the server
 * started by OnlineTests.StartInTown. The other two build a push message themselves and hand it to
 * the handler through Receive. Receive packs the message into a frame and reads it back, so the
 * handler gets the same kind of buffer a received frame gives.
 */
using System.IO;
using System.Reflection;
using CoreSystem.Basis;
using GameCommon;
using GameCommon.Net;
using GameData.NetMsgDef;
using GameObj;
using GameServerStandIn;
using GameWorld;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The changes the game server pushes (bag, money), from the game's start online against the
    /// stand-in, applied to the local player with its dirty flags.
    /// </summary>
    public class PushTests
    {
        /// <summary>Hands the message to MiscMsgHandler's handler of that name as the link would.</summary>
        private static void Receive(string handler, MsgHeader msg)
        {
            // The handler type and method are found by name and must be static and non-public, and
            // 0 is passed as the link ID. If either name is missing, a null lookup throws.
            typeof(World).Assembly.GetType("GameWorld.NetMsgHandler.MiscMsgHandler")
                .GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { 0UL, NetFrame.ToBuffer(NetFrame.Read(new MemoryStream(NetFrame.Pack(msg)))) });
        }

        [Fact]
        public void AGoodsBoughtIsPushedIntoTheOpenBagAndItsPriceOutOfTheGold()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                Screens.Run("click HUD/SafeHUDWindow/TopRight/StorePack");
                // Before the purchase, the bag's first row shows 5.
                Assert.Equal("5", Screens.Text(UIManager.Window<StorePackWindow>(), "List/Item0/Filled/Count"));
                // Both flags start clear, so the asserts below show the push itself set them.
                Assert.False(player.PlayerDataComponent.ItemBagDataDirty || player.PlayerDataComponent.MoneyDataDirty);
                // A pack of five of the bag's first item (金创药, 40 gold) bought as the shop pop-up's Buy raises it.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, (sbyte)1, 3001, (byte)1);
                // Starting from 5 items and 100 gold, the push must bring 5 + 5 = 10 items and 100
                // − 40 = 60 gold.
                OnlineTests.RunUntil(() => player.GetItemCount(3001) == 10 && player.FullPlayerData.gold_money_ == 60);
                Assert.True(player.PlayerDataComponent.ItemBagDataDirty);
                Assert.True(player.PlayerDataComponent.MoneyDataDirty);
                // A gold purchase leaves silver as it was.
                Assert.Equal(5000, player.FullPlayerData.silver_money_);
                // One frame lets the open window redraw the bag count.
                Screens.Run("frames 1");
                Assert.Equal("10", Screens.Text(UIManager.Window<StorePackWindow>(), "List/Item0/Filled/Count"));
            });
        }

        [Fact]
        public void AnItemUsedUpIsPushedWithCountZeroAndLeavesTheBagWhileARefusedPurchaseChangesNothing()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                // A live reference to the bag's map, so the wait below sees each push as it is
                // applied.
                Map<long, ItemDataBase> items = World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_;
                Assert.Equal(1, items[2].count_);
                // Ten gold goods at 20 gold each: more than the 100 gold held, refused.
                Assert.True(GameServer.Instance.SendRpcCall("BuyCommodity", (sbyte)1, 4001, 10));
                // Using item 2's single unit brings its count to zero. The push then removes the
                // entry instead of keeping a zero count.
                Assert.True(GameServer.Instance.SendRpcCall("UseItem", 2L, 1));
                OnlineTests.RunUntil(() => !items.ContainsKey(2));
                // The refused purchase changed nothing: item 1 still has 5, gold is still 100, and
                // no goods 4001 arrived.
                Assert.Equal(5, items[1].count_);
                Assert.Equal(100, World.Instance.RealLocalPlayer.FullPlayerData.gold_money_);
                Assert.Equal(0, World.Instance.RealLocalPlayer.GetItemCount(4001));
            });
        }

        [Fact]
        public void TheTaggedValuesOverwriteTheirFieldsAndAnUnknownTagIsSkipped()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                FullPlayerInfo data = World.Instance.RealLocalPlayer.FullPlayerData;
                long silver = data.silver_money_;
                MsgMiscUpdatePlayerSelfLookingAllDataGC msg = new MsgMiscUpdatePlayerSelfLookingAllDataGC();
                // Tags index typed maps. A tag is applied only where its handler expects it, so a
                // tag in the wrong map is skipped.
                msg.body_.long_data_[(sbyte)SelfLookingDataTypes.SOUL_UPDATE] = 777;
                msg.body_.long_data_[(sbyte)SelfLookingDataTypes.REFRESH_TIMES_DPDATE] = 9;
                msg.body_.short_data_[(sbyte)SelfLookingDataTypes.DAILY_CHARGE] = 30;
                msg.body_.short_data_[(sbyte)SelfLookingDataTypes.POWER_UPDATE] = 40000;
                Receive("OnSelfLookingAllDataChange", msg);
                Assert.Equal(777, data.soul_num_);
                // The long sent under REFRESH_TIMES_DPDATE is skipped, so refresh_times_ stays 0.
                Assert.Equal(0, data.refresh_times_);
                Assert.Equal(30, data.daily_charge_);
                // Narrowed to the field's short with no check.
                Assert.Equal((short)-25536, data.power_);
                // Silver isn't among the tags sent, so it keeps its value.
                Assert.Equal(silver, data.silver_money_);
                Assert.True(World.Instance.RealLocalPlayer.PlayerDataComponent.MoneyDataDirty);
            });
        }

        [Fact]
        public void AServantPushedDeletedLeavesTheBagAndAnotherIsAdded()
        {
            Isolated.Run(() =>
            {
                OnlineTests.StartInTown(TextWriter.Null);
                LocalPlayer player = World.Instance.RealLocalPlayer;
                MsgMiscServantDataChangeGC msg = new MsgMiscServantDataChangeGC();
                // A copy of servant 2's data with its status set to deleted. changes_ is keyed by
                // servant guid.
                ServantItemData gone = new ServantItemData(player.GetServantData(2));
                gone.status_ = (sbyte)ServantStatus.SERVANT_DELETE;
                msg.body_.changes_[2] = gone;
                // A servant that doesn't exist yet, with guid 50, is added by the same push.
                ServantItemData added = new ServantItemData();
                added.guid_ = 50;
                added.class_id_ = 1102;
                msg.body_.changes_[50] = added;
                Receive("OnServantChanges", msg);
                Assert.Null(player.GetServantData(2));
                Assert.Equal((short)1102, player.GetServantData(50).class_id_);
                // The push removed one servant, added another, and raised the servant dirty flag.
                Assert.True(player.PlayerDataComponent.ServantDataDirty);
            });
        }
    }
}
