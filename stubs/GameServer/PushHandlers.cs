// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The pushes that follow a change: what each call by name changed of the kept role's bag and
// money is sent, ahead of the call's answers, as the game server pushes it (MsgMiscBagDataChangeGC,
// MsgMiscUpdatePlayerSelfLookingDataGC, MsgMiscUpdatePlayerSelfLookingAllDataGC for the soul).
using System.Collections.Generic;
using System.IO;
using CoreSystem.Basis;
using GameCommon;
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>What a push of the bag says the change was for, by the call that made it; OTHER_OP for the rest.</summary>
        private static readonly Dictionary<string, DataChangeReasons> pushReasons = new Dictionary<string, DataChangeReasons>
        {
            { "UseItem", DataChangeReasons.USE_ITEM },
            { "BuyCommodity", DataChangeReasons.SHOP_OP },
            { "BuySecretCommodity", DataChangeReasons.SECRETSHOP_OP },
            { "GetEmailAttachment", DataChangeReasons.EMAIL_ATTACHMENT },
        };

        /// <summary>The kept role's bag (class id and count by guid) and money before a call.</summary>
        private class KeptLooks
        {
            public readonly Dictionary<long, KeyValuePair<int, int>> items = new Dictionary<long, KeyValuePair<int, int>>();
            public long silver;
            public long gold;
            public long soul;

            public KeptLooks(FullPlayerInfo player)
            {
                foreach (KeyValuePair<long, ItemDataBase> item in player.bag_data_.items_)
                {
                    items[item.Key] = new KeyValuePair<int, int>(item.Value.class_id_, item.Value.count_);
                }
                silver = player.silver_money_;
                gold = player.gold_money_;
                soul = player.soul_num_;
            }
        }

        /// <summary>
        /// Makes every call registered so far push what it changed of the kept role, before the
        /// call's own answers (held back meanwhile), as the game server tells a change before the
        /// result of the call that made it.
        /// </summary>
        private void RegisterPushHandlers()
        {
            foreach (string name in new List<string>(rpcHandlers.Keys))
            {
                RpcHandler handler = rpcHandlers[name];
                DataChangeReasons reason;
                if (!pushReasons.TryGetValue(name, out reason))
                {
                    reason = DataChangeReasons.OTHER_OP;
                }
                rpcHandlers[name] = (link, session, parameters) =>
                {
                    FullPlayerInfo player = session.player;
                    if (player == null)
                    {
                        handler(link, session, parameters);
                        return;
                    }
                    KeptLooks before = new KeptLooks(player);
                    Link answers = new Link();
                    answers.client = link.client;
                    answers.stream = new MemoryStream();
                    answers.session = link.session;
                    handler(answers, session, parameters);
                    if (session.player == player)
                    {
                        PushChanges(link, player, before, reason);
                    }
                    link.Send(((MemoryStream)answers.stream).ToArray());
                };
            }
        }

        /// <summary>
        /// Pushes the items whose count changed (one taken out with count 0), then silver and gold
        /// together when either changed, then the soul when it changed.
        /// </summary>
        private void PushChanges(Link link, FullPlayerInfo player, KeptLooks before, DataChangeReasons reason)
        {
            MsgMiscBagDataChangeGC bag = new MsgMiscBagDataChangeGC();
            bag.body_.reason_ = (sbyte)reason;
            foreach (KeyValuePair<long, ItemDataBase> item in player.bag_data_.items_)
            {
                KeyValuePair<int, int> old;
                if (!before.items.TryGetValue(item.Key, out old) || old.Value != item.Value.count_)
                {
                    bag.body_.changes_[item.Key] = new ItemDataBase(item.Value);
                }
            }
            foreach (KeyValuePair<long, KeyValuePair<int, int>> old in before.items)
            {
                if (!player.bag_data_.items_.ContainsKey(old.Key))
                {
                    ItemDataBase gone = new ItemDataBase();
                    gone.guid_ = old.Key;
                    gone.class_id_ = old.Value.Key;
                    gone.count_ = 0;
                    bag.body_.changes_[old.Key] = gone;
                }
            }
            if (bag.body_.changes_.Count > 0)
            {
                Log("pushed " + bag.body_.changes_.Count + " bag change(s) for " + reason);
                link.Send(bag);
            }
            if (player.silver_money_ != before.silver || player.gold_money_ != before.gold)
            {
                MsgMiscUpdatePlayerSelfLookingDataGC money = new MsgMiscUpdatePlayerSelfLookingDataGC();
                money.body_.looking_data_.silver_money_ = player.silver_money_;
                money.body_.looking_data_.gold_money_ = player.gold_money_;
                Log("pushed silver " + player.silver_money_ + ", gold " + player.gold_money_);
                link.Send(money);
            }
            if (player.soul_num_ != before.soul)
            {
                MsgMiscUpdatePlayerSelfLookingAllDataGC soul = new MsgMiscUpdatePlayerSelfLookingAllDataGC();
                soul.body_.long_data_[(sbyte)SelfLookingDataTypes.SOUL_UPDATE] = player.soul_num_;
                Log("pushed soul " + player.soul_num_);
                link.Send(soul);
            }
        }
    }
}
