// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The shop's calls by name: the goods of the shelves come from a data file (shop.json beside the
// accounts file): { "shelves": { "shelf id": [ { "pay_type": CommodityPayType, "pay_item": the
// item class paid with (pay type Item), "goods": { CommodityCommonData's fields } } ] },
// "secret_goods": [ [ { SecretGoodsData's fields } ] ], "vip_gift_prices": { "VIP level": gold },
// "recovery_items": { "RecoveryEnum": the item class on shelf 1 a recovery buys } }. The mystery shop's goods
// are the kept role's commodity_datas_, paid with its soul; a refresh (SecretCommodityCfg's rule)
// deals the next goods of secret_goods. A purchase pays from the kept silver,
// gold, soul or bag; nothing ever credits money.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using CoreSystem.Basis;
using GameCommon.Net;
using GameData.NetMsgDef;
using ConfigWriter;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>A goods on a shelf and the money it is paid with.</summary>
        private class Goods
        {
            public sbyte shelf;
            public CommodityPayType payType;
            public int payItem;
            public CommodityCommonData data = new CommodityCommonData();
        }

        private readonly List<Goods> goods = new List<Goods>();

        /// <summary>The mystery shop's refresh rule: its interval, its gold and its card.</summary>
        private readonly SecretCommodityCfg secretCfg = new SecretCommodityCfg();

        /// <summary>The mystery shop's goods, one deal a refresh, dealt in turn.</summary>
        private readonly List<List<SecretGoodsData>> secretDeals = new List<List<SecretGoodsData>>();

        /// <summary>The deals made so far, which pick the next one.</summary>
        private int secretDealsMade = 0;

        /// <summary>The gold each VIP level's gift costs.</summary>
        private readonly Dictionary<int, long> vipGiftPrices = new Dictionary<int, long>();

        /// <summary>The item class (on shelf 1) each recovery type (RecoveryEnum) buys.</summary>
        private readonly Dictionary<int, int> recoveryItems = new Dictionary<int, int>();

        private void RegisterShopHandlers()
        {
            LoadShop(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(options.accountsFile)), "shop.json"));
            LoadTable(secretCfg, "DataConfig/SecretCommodityCfg");
            rpcHandlers["GetShopInfo"] = OnGetShopInfo;
            rpcHandlers["GetCommodityPrice"] = OnGetCommodityPrice;
            rpcHandlers["BuyCommodity"] = OnBuyCommodity;
            rpcHandlers["GetSecretShopInfo"] = OnGetSecretShopInfo;
            rpcHandlers["BuySecretCommodity"] = OnBuySecretCommodity;
            rpcHandlers["RefreshSecretCommodity"] = OnRefreshSecretCommodity;
            rpcHandlers["VipBuyLevelGift"] = OnVipBuyLevelGift;
            rpcHandlers["RecoveryPowerOrEnergy"] = OnRecoveryPowerOrEnergy;
        }

        private void LoadShop(string file)
        {
            goods.Clear();
            Dictionary<string, object> root = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(File.ReadAllText(file));
            if (root.ContainsKey("vip_gift_prices"))
            {
                foreach (KeyValuePair<string, object> price in (Dictionary<string, object>)root["vip_gift_prices"])
                {
                    vipGiftPrices[int.Parse(price.Key)] = Convert.ToInt64(price.Value);
                }
            }
            if (root.ContainsKey("recovery_items"))
            {
                foreach (KeyValuePair<string, object> item in (Dictionary<string, object>)root["recovery_items"])
                {
                    recoveryItems[int.Parse(item.Key)] = Convert.ToInt32(item.Value);
                }
            }
            if (root.ContainsKey("secret_goods"))
            {
                foreach (object deal in (IEnumerable)root["secret_goods"])
                {
                    List<SecretGoodsData> dealt = new List<SecretGoodsData>();
                    foreach (object item in (IEnumerable)deal)
                    {
                        SecretGoodsData data = new SecretGoodsData();
                        TableWriter.Fill(data, (Dictionary<string, object>)item);
                        dealt.Add(data);
                    }
                    secretDeals.Add(dealt);
                }
            }
            foreach (KeyValuePair<string, object> shelf in (Dictionary<string, object>)root["shelves"])
            {
                foreach (object item in (IEnumerable)shelf.Value)
                {
                    Dictionary<string, object> entry = (Dictionary<string, object>)item;
                    Goods one = new Goods();
                    one.shelf = sbyte.Parse(shelf.Key);
                    one.payType = (CommodityPayType)Convert.ToInt32(entry["pay_type"]);
                    one.payItem = entry.ContainsKey("pay_item") ? Convert.ToInt32(entry["pay_item"]) : 0;
                    TableWriter.Fill(one.data, (Dictionary<string, object>)entry["goods"]);
                    goods.Add(one);
                }
            }
        }

        /// <summary>The goods of the class on the shelf, or null.</summary>
        private Goods FindGoods(sbyte shelf, int classID)
        {
            return goods.Find(g => g.shelf == shelf && g.data.class_id_ == classID);
        }

        /// <summary>The price of one after the discount (100 none), a half rounded up as the client's row does.</summary>
        private static int UnitPrice(Goods one)
        {
            return (int)(one.data.price_ * one.data.discount_ / 100.0 + 0.5);
        }

        /// <summary>
        /// The shelves asked for (last update time, shelf id; or the shelf id alone): pushes the
        /// shelf's goods (MsgMiscShopInfoGC), then answers GetShopInfoRsp (result code, shelf id).
        /// </summary>
        private void OnGetShopInfo(Link link, Session session, object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            sbyte shelf = Convert.ToSByte(parameters[parameters.Length - 1]);
            MsgMiscShopInfoGC info = new MsgMiscShopInfoGC();
            ShopShelfData shelfData = new ShopShelfData();
            shelfData.shelf_id_ = shelf;
            foreach (Goods one in goods)
            {
                if (one.shelf == shelf)
                {
                    shelfData.commodity_list_.Add(one.data);
                }
            }
            info.body_.commodity_map_[shelf] = shelfData;
            info.body_.update_time_ = ServerTime();
            link.Send(info);
            SendRpc(link, "GetShopInfoRsp", (short)ErrorNoDefs.eEN_NoError, shelf);
        }

        /// <summary>
        /// A price asked for (shelf id, item class id): answers GetCommodityPriceRsp (price of one,
        /// class id, count sold); a goods the shelf doesn't hold is only logged.
        /// </summary>
        private void OnGetCommodityPrice(Link link, Session session, object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            Goods one = FindGoods(Convert.ToSByte(parameters[0]), Convert.ToInt32(parameters[1]));
            if (one == null)
            {
                Log("no goods " + parameters[1] + " on shelf " + parameters[0]);
                return;
            }
            SendRpc(link, "GetCommodityPriceRsp", UnitPrice(one), one.data.class_id_, one.data.count_);
        }

        /// <summary>
        /// A purchase (shelf id, item class id, count): pays the price from the kept silver or gold
        /// (answered ChangeMoneyRsp: money type, change, reason) or the pay item of the bag, puts
        /// the items in the kept bag and answers BuyCommodityRsp (shelf id, result code); without
        /// the goods or the money only BuyCommodityRsp with the error.
        /// </summary>
        private void OnBuyCommodity(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 3)
            {
                return;
            }
            sbyte shelf = Convert.ToSByte(parameters[0]);
            int count = Convert.ToInt32(parameters[2]);
            Goods one = FindGoods(shelf, Convert.ToInt32(parameters[1]));
            if (one == null || count <= 0)
            {
                SendRpc(link, "BuyCommodityRsp", (short)shelf, (short)ErrorNoDefs.eEN_CommodityNotFound);
                return;
            }
            long cost = (long)UnitPrice(one) * count;
            FullPlayerInfo player = session.player;
            long money = one.payType == CommodityPayType.Silver ? player.silver_money_ : (one.payType == CommodityPayType.Item ? ItemCount(player, one.payItem) : player.gold_money_);
            if ((one.payType != CommodityPayType.Silver && one.payType != CommodityPayType.Gold && one.payType != CommodityPayType.Item) || money < cost)
            {
                Log("purchase of " + count + " of " + one.data.class_id_ + " on shelf " + shelf + " refused: " + cost + " " + one.payType + " " + one.payItem + ", " + money + " held");
                SendRpc(link, "BuyCommodityRsp", (short)shelf, (short)ErrorNoDefs.eEN_CommodityCostNotEnough);
                return;
            }
            if (one.payType == CommodityPayType.Silver)
            {
                player.silver_money_ -= cost;
            }
            else if (one.payType == CommodityPayType.Item)
            {
                TakeFromBag(player, one.payItem, (int)cost);
            }
            else
            {
                player.gold_money_ -= cost;
            }
            AddToBag(player, one.data.class_id_, one.data.count_ * count);
            Log("bought " + count + " of " + one.data.class_id_ + " for " + cost + " " + one.payType + ", silver " + player.silver_money_ + ", gold " + player.gold_money_ + (one.payType == CommodityPayType.Item ? ", item " + one.payItem + " " + ItemCount(player, one.payItem) : ""));
            if (one.payType != CommodityPayType.Item)
            {
                SendRpc(link, "ChangeMoneyRsp", (sbyte)one.payType, -cost, (sbyte)DataChangeReasons.SHOP_OP);
            }
            SendRpc(link, "BuyCommodityRsp", (short)shelf, (short)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// The mystery shop entered (its goods' update time): once SecretCommodityCfg's interval
        /// has passed since the kept update time, deals new goods; answers EnterSecretCommodityRsp
        /// (eEN_UpdateShopInfo, the entry's success code).
        /// </summary>
        private void OnGetSecretShopInfo(Link link, Session session, object[] parameters)
        {
            if (session.player != null && ServerTime() >= session.player.commodity_update_time_ + secretCfg.refresh_interval_)
            {
                DealSecretGoods(link, session.player);
            }
            SendRpc(link, "EnterSecretCommodityRsp", (short)ErrorNoDefs.eEN_UpdateShopInfo);
        }

        /// <summary>
        /// Gives the role the next deal of the mystery shop's goods, updated now, and pushes them
        /// with their update time (MsgMiscSendCommodityInfoMsgGC).
        /// </summary>
        private void DealSecretGoods(Link link, FullPlayerInfo player)
        {
            player.commodity_datas_ = new List<SecretGoodsData>();
            foreach (SecretGoodsData one in secretDeals[secretDealsMade++ % secretDeals.Count])
            {
                player.commodity_datas_.Add(new SecretGoodsData(one));
            }
            player.commodity_update_time_ = ServerTime();
            MsgMiscSendCommodityInfoMsgGC info = new MsgMiscSendCommodityInfoMsgGC();
            info.body_.commodity_data_ = player.commodity_datas_;
            info.body_.is_update_time_ = 1;
            info.body_.update_time_ = player.commodity_update_time_;
            Log("mystery goods dealt: " + string.Join(", ", player.commodity_datas_.ConvertAll(g => g.commodity_id_)));
            link.Send(info);
        }

        /// <summary>
        /// A mystery goods bought (its index, its class id): pays its price from the kept soul,
        /// puts it in the kept bag, marks it sold out and answers BuySecretCommodityRsp (result
        /// code, index, purchases left).
        /// </summary>
        private void OnBuySecretCommodity(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            int index = Convert.ToInt32(parameters[0]);
            List<SecretGoodsData> secret = session.player.commodity_datas_;
            if (index < 0 || index >= secret.Count || secret[index].commodity_id_ != Convert.ToInt32(parameters[1]))
            {
                SendRpc(link, "BuySecretCommodityRsp", (short)ErrorNoDefs.eEN_CommodityNotFound, index, (short)0);
                return;
            }
            SecretGoodsData one = secret[index];
            if (one.buy_times_limit_ <= 0)
            {
                SendRpc(link, "BuySecretCommodityRsp", (short)ErrorNoDefs.eEN_CommodityOverCountPerTime, index, (short)0);
                return;
            }
            if (session.player.soul_num_ < one.price_)
            {
                SendRpc(link, "BuySecretCommodityRsp", (short)ErrorNoDefs.eEN_CommodityCostNotEnough, index, (short)one.buy_times_limit_);
                return;
            }
            session.player.soul_num_ -= one.price_;
            one.buy_times_limit_ = 0;
            AddToBag(session.player, one.commodity_id_, one.count_);
            Log("bought mystery goods " + index + " (" + one.commodity_id_ + ") for " + one.price_ + " soul, " + session.player.soul_num_ + " left");
            SendRpc(link, "BuySecretCommodityRsp", (short)ErrorNoDefs.eEN_NoError, index, (short)0);
        }

        /// <summary>
        /// The mystery shop refreshed: pays the refresh, as the window shows it, with a refresh
        /// card when one is held, else with SecretCommodityCfg's gold (answering ChangeMoneyRsp),
        /// deals new goods and answers RefreshCommodityRsp (result code); without card or gold only
        /// RefreshCommodityRsp with eEN_RefreshCommodityMoneyNotEnough.
        /// </summary>
        private void OnRefreshSecretCommodity(Link link, Session session, object[] parameters)
        {
            if (session.player == null)
            {
                return;
            }
            FullPlayerInfo player = session.player;
            long cost = secretCfg.consume_refresh_rule_.ingot_;
            if (ItemCount(player, secretCfg.refresh_card_class_id_) >= 1)
            {
                TakeFromBag(player, secretCfg.refresh_card_class_id_, 1);
                Log("mystery shop refreshed for a refresh card");
            }
            else if (player.gold_money_ < cost)
            {
                SendRpc(link, "RefreshCommodityRsp", (short)ErrorNoDefs.eEN_RefreshCommodityMoneyNotEnough);
                return;
            }
            else
            {
                player.gold_money_ -= cost;
                Log("mystery shop refreshed for " + cost + " gold, " + player.gold_money_ + " left");
                SendRpc(link, "ChangeMoneyRsp", (sbyte)CommodityPayType.Gold, -cost, (sbyte)DataChangeReasons.SECRETSHOP_OP);
            }
            DealSecretGoods(link, player);
            SendRpc(link, "RefreshCommodityRsp", (short)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// A VIP level's gift bought (level): for a role of that VIP level or above that hasn't got
        /// it, pays its price from the kept gold, marks it got (vip_gift_gotted_) and answers
        /// ChangeMoneyRsp and VipBuyLevelGiftRsp (level, result code); otherwise only
        /// VipBuyLevelGiftRsp with the error.
        /// </summary>
        private void OnVipBuyLevelGift(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            int level = Convert.ToInt32(parameters[0]);
            FullPlayerInfo player = session.player;
            long price;
            if (level < 0 || level > 30 || player.vip_level_ < level || !vipGiftPrices.TryGetValue(level, out price))
            {
                SendRpc(link, "VipBuyLevelGiftRsp", level, (short)ErrorNoDefs.eEN_CommodityVipLevelTooLow);
                return;
            }
            if ((player.vip_gift_gotted_ & (1 << level)) != 0)
            {
                SendRpc(link, "VipBuyLevelGiftRsp", level, (short)ErrorNoDefs.eEN_CommodityMaxCountToday);
                return;
            }
            if (player.gold_money_ < price)
            {
                SendRpc(link, "VipBuyLevelGiftRsp", level, (short)ErrorNoDefs.eEN_CommodityCostNotEnough);
                return;
            }
            player.gold_money_ -= price;
            player.vip_gift_gotted_ |= 1 << level;
            Log("VIP " + level + " gift bought for " + price + " gold, " + player.gold_money_ + " left");
            SendRpc(link, "ChangeMoneyRsp", (sbyte)CommodityPayType.Gold, -price, (sbyte)DataChangeReasons.SHOP_OP);
            SendRpc(link, "VipBuyLevelGiftRsp", level, (short)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// Energy or power bought (recovery type, count): pays the recovery item's gold price on
        /// shelf 1 times the count from the kept gold, counts the item's uses in the kept bag and
        /// answers ChangeMoneyRsp and RecoveryPowerOrEnergyRsp (result code); without the item or
        /// the gold only RecoveryPowerOrEnergyRsp with the error.
        /// </summary>
        private void OnRecoveryPowerOrEnergy(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            int classID;
            int count = Convert.ToInt32(parameters[1]);
            Goods one = recoveryItems.TryGetValue(Convert.ToInt32(parameters[0]), out classID) ? FindGoods(1, classID) : null;
            if (one == null || count <= 0)
            {
                SendRpc(link, "RecoveryPowerOrEnergyRsp", (short)ErrorNoDefs.eEN_CommodityNotFound);
                return;
            }
            long cost = (long)UnitPrice(one) * count;
            FullPlayerInfo player = session.player;
            if (player.gold_money_ < cost)
            {
                SendRpc(link, "RecoveryPowerOrEnergyRsp", (short)ErrorNoDefs.eEN_CommodityMoneyNotEnough);
                return;
            }
            player.gold_money_ -= cost;
            short used;
            player.bag_data_.items_use_count_.TryGetValue(classID, out used);
            player.bag_data_.items_use_count_[classID] = (short)(used + count);
            Log("recovery " + parameters[0] + " bought " + count + " times for " + cost + " gold, " + player.gold_money_ + " left");
            SendRpc(link, "ChangeMoneyRsp", (sbyte)CommodityPayType.Gold, -cost, (sbyte)DataChangeReasons.SHOP_OP);
            SendRpc(link, "RecoveryPowerOrEnergyRsp", (short)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>Adds items of a class to the kept bag: to its stack, or as a new item.</summary>
        private static void AddToBag(FullPlayerInfo player, int classID, int count)
        {
            foreach (ItemDataBase item in player.bag_data_.items_.Values)
            {
                if (item.class_id_ == classID)
                {
                    item.count_ += count;
                    return;
                }
            }
            NewBagItem(player, classID, count);
        }

        /// <summary>A new item of the class in the kept bag, under the guid after the bag's highest.</summary>
        private static ItemDataBase NewBagItem(FullPlayerInfo player, int classID, int count)
        {
            ItemDataBase added = new ItemDataBase();
            foreach (long guid in player.bag_data_.items_.Keys)
            {
                added.guid_ = Math.Max(added.guid_, guid);
            }
            added.guid_++;
            added.class_id_ = classID;
            added.count_ = count;
            player.bag_data_.items_[added.guid_] = added;
            return added;
        }
    }
}
