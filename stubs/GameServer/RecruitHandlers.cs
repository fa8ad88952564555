// Stand-in for the game server's recruit calls, written for this project; not the server's code.
// The seek-hero (求贤) rules are the game's servant table (ServantCfg of data/DataConfig.json,
// beside the accounts file's folder): the modes' gold cost and token item, and the slots. A draw
// takes its tokens and gold from the kept role and gives the heroes of the slots in turn: a
// placed slot its placed hero, a quality slot the classes of that quality in turn; each hero drawn
// joins the servant bag, as does the hero a handsel choice picks among the servant table's classes.
// The mystery shop's equipment splitting follows the game's split tables
// (SplitRuleCfg, SplitDoublePoolCfg) and its equipment table (ItemCfg).
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameCommon.Serialize;
using GameData.NetMsgDef;
using GameObj.Configs;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The servant table the seek rules come from.</summary>
        private readonly ServantCfg servantCfg = new ServantCfg();

        /// <summary>The tables the equipment splitting comes from.</summary>
        private readonly ItemCfg itemCfg = new ItemCfg();
        private readonly SplitRuleCfg splitRuleCfg = new SplitRuleCfg();
        private readonly SplitDoublePoolCfg splitDoublePoolCfg = new SplitDoublePoolCfg();

        /// <summary>The type code of a hero a draw gives (not a class soul, 1820): the employ reply's 普通.</summary>
        private const short SEEK_HERO = 1824;

        /// <summary>The draws made so far, which pick the next slot.</summary>
        private int seekDraws = 0;

        /// <summary>The gift package whose hero each role (by id) may choose now.</summary>
        private readonly Dictionary<long, short> handselOffers = new Dictionary<long, short>();

        private void RegisterRecruitHandlers()
        {
            LoadTable(servantCfg, "DataConfig/ServantCfg");
            LoadTable(itemCfg, "DataConfig/ItemCfg");
            LoadTable(splitRuleCfg, "DataConfig/SplitRuleCfg");
            LoadTable(splitDoublePoolCfg, "DataConfig/SplitDoublePoolCfg");
            rpcHandlers["UpdateEmployLib"] = OnUpdateEmployLib;
            rpcHandlers["SeekHero"] = OnSeekHero;
            rpcHandlers["SeekHeroSetColumn"] = OnSeekHeroSetColumn;
            rpcHandlers["ServantCovenantEmploy"] = OnServantCovenantEmploy;
            rpcHandlers["ChoseHandselServant"] = OnChoseHandselServant;
            rpcHandlers["SplitEquip"] = OnSplitEquip;
        }

        /// <summary>
        /// The recruit window asked for: pushes the employ library (MsgMiscServantEmployLibUpdates),
        /// which offers no hero of its own here, renewed now.
        /// </summary>
        private void OnUpdateEmployLib(Link link, Session session, object[] parameters)
        {
            MsgMiscServantEmployLibUpdates lib = new MsgMiscServantEmployLibUpdates();
            lib.body_.update_time_ = ServerTime();
            Log("employ library sent");
            link.Send(lib);
        }

        /// <summary>
        /// A draw (mode, count): takes count tokens and count times the mode's gold, adds a servant
        /// of each hero drawn to the servant bag and pushes them (MsgMiscServantDataChangeGC), then
        /// MsgMiscServantSeekHeroRspGC (0, each hero drawn: its class id and SEEK_HERO), which holds
        /// a class once, so a class drawn again in the same draw gives no second hero; without
        /// tokens or gold the result code says which and no hero comes.
        /// </summary>
        private void OnSeekHero(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            FullPlayerInfo player = session.player;
            short mode = Convert.ToInt16(parameters[0]);
            int count = Convert.ToInt32(parameters[1]);
            MsgMiscServantSeekHeroRspGC reply = new MsgMiscServantSeekHeroRspGC();
            List<ServantItemData> gained = new List<ServantItemData>();
            ServantSeekHeroType type;
            if (!servantCfg.servant_seek_hero_cfg_.servant_seek_type_.TryGetValue(mode, out type) || count <= 0)
            {
                reply.body_.ret_code_ = (short)ErrorNoDefs.eEN_CommodityNotFound;
            }
            else if (ItemCount(player, type.seek_item_classid_) < count)
            {
                reply.body_.ret_code_ = (short)ErrorNoDefs.eEN_ItemCntNotEnough;
            }
            else if (player.gold_money_ < (long)type.cost_ * count)
            {
                reply.body_.ret_code_ = (short)ErrorNoDefs.eEN_MoneyNotEnough;
            }
            else
            {
                TakeFromBag(player, type.seek_item_classid_, count);
                player.gold_money_ -= (long)type.cost_ * count;
                for (int i = 0; i < count; ++i)
                {
                    short classID = NextSeekHero(player);
                    if (!reply.body_.classid_.ContainsKey(classID))
                    {
                        reply.body_.classid_[classID] = SEEK_HERO;
                        gained.Add(NewServant(player, classID));
                    }
                }
                PushServant(link, player, gained.ToArray());
            }
            Log("seek " + mode + " x" + count + ": code " + reply.body_.ret_code_ + ", " + reply.body_.classid_.Count + " hero class(es), " + gained.Count + " servant(s) added");
            link.Send(reply);
        }

        /// <summary>A free servant of the class, level 1, added to the kept servant bag under a new guid.</summary>
        private static ServantItemData NewServant(FullPlayerInfo player, short classID)
        {
            ServantItemData servant = new ServantItemData();
            foreach (long guid in player.servant_bag_data_.items_.Keys)
            {
                servant.guid_ = Math.Max(servant.guid_, guid);
            }
            ++servant.guid_;
            servant.class_id_ = classID;
            servant.status_ = (sbyte)GameCommon.ServantStatus.SERVANT_FREE;
            servant.grade_ = 1;
            servant.level_ = 1;
            player.servant_bag_data_.items_[servant.guid_] = servant;
            return servant;
        }

        /// <summary>The hero of the next slot that gives one.</summary>
        private short NextSeekHero(FullPlayerInfo player)
        {
            List<ServantSeekHeroColumnData> columns = servantCfg.servant_seek_hero_cfg_.servant_seek_column_;
            for (int tries = 0; tries < columns.Count; ++tries, ++seekDraws)
            {
                int slot = seekDraws % columns.Count;
                short placed;
                if (columns[slot].custom_)
                {
                    if (player.servant_bag_data_.seek_hero_column_.TryGetValue((short)(slot + 1), out placed))
                    {
                        ++seekDraws;
                        return placed;
                    }
                    continue;
                }
                List<short> classes = new List<short>();
                foreach (KeyValuePair<short, ServantAttrCfg> attr in servantCfg.attr_base_cfgs_)
                {
                    if (attr.Value.quality_ == columns[slot].produce_quality_)
                    {
                        classes.Add(attr.Key);
                    }
                }
                if (classes.Count > 0)
                {
                    classes.Sort();
                    short classID = classes[(seekDraws / columns.Count) % classes.Count];
                    ++seekDraws;
                    return classID;
                }
            }
            return 0;
        }

        /// <summary>
        /// Places a servant of the kept bag (guid) in a placed slot (column, one-based) open at the
        /// role's VIP level: answered SeekHeroSetColumnRsp (column, guid, result code).
        /// </summary>
        private void OnSeekHeroSetColumn(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            FullPlayerInfo player = session.player;
            sbyte column = Convert.ToSByte(parameters[0]);
            long guid = Convert.ToInt64(parameters[1]);
            List<ServantSeekHeroColumnData> columns = servantCfg.servant_seek_hero_cfg_.servant_seek_column_;
            ServantItemData servant;
            int code = RESULT_OK;
            if (column < 1 || column > columns.Count || !columns[column - 1].custom_ || player.vip_level_ < columns[column - 1].open_vip_level_)
            {
                code = (int)ErrorNoDefs.eEN_PlayerStateNowNotOP;
            }
            else if (!player.servant_bag_data_.items_.TryGetValue(guid, out servant))
            {
                code = (int)ErrorNoDefs.eEN_ServantNotFound;
            }
            else
            {
                player.servant_bag_data_.seek_hero_column_[column] = servant.class_id_;
            }
            Log("seek slot " + column + " set to servant " + guid + ": code " + code);
            SendRpc(link, "SeekHeroSetColumnRsp", column, guid, code);
        }

        /// <summary>
        /// The covenant employ of a class (its id), paid with the class's expend_covenant_ of the
        /// role's covenant (pushed, MsgMiscServantDataChangeGC): answered ServantCovenantEmployRsp
        /// (OK) and SendHandselServant (the class id), whose hero the role may then choose; an
        /// unknown class is refused eEN_ServantNotFound, a covenant short eEN_ItemCntNotEnough.
        /// </summary>
        private void OnServantCovenantEmploy(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            short package = Convert.ToInt16(parameters[0]);
            ServantAttrCfg attr;
            int held = 0;
            session.player.servant_bag_data_.covenant_.TryGetValue(package, out held);
            int code = !servantCfg.attr_base_cfgs_.TryGetValue(package, out attr) ? (int)ErrorNoDefs.eEN_ServantNotFound
                : held < attr.expend_covenant_ ? (int)ErrorNoDefs.eEN_ItemCntNotEnough : RESULT_OK;
            Log("covenant employ of " + package + ": code " + code + ", " + held + " covenant held");
            if (code != RESULT_OK)
            {
                SendRpc(link, "ServantCovenantEmployRsp", code);
                return;
            }
            MsgMiscServantDataChangeGC push = new MsgMiscServantDataChangeGC();
            push.body_.covenant_[package] = session.player.servant_bag_data_.covenant_[package] = held - attr.expend_covenant_;
            link.Send(push);
            handselOffers[session.player.id_] = package;
            SendRpc(link, "ServantCovenantEmployRsp", RESULT_OK);
            SendRpc(link, "SendHandselServant", (int)package);
        }

        /// <summary>
        /// The hero chosen (package id, index) of the package offered: nothing in the game's tables
        /// says what a package holds, so its choices are the servant table's classes in order; the
        /// hero chosen joins the servant bag and is pushed (MsgMiscServantDataChangeGC). Answered
        /// ChoseHandselServantRsp (OK, eEN_PlayerStateNowNotOP for a package not offered, or
        /// eEN_ServantNotFound for an index past the classes).
        /// </summary>
        private void OnChoseHandselServant(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            short package = Convert.ToInt16(parameters[0]);
            short index = Convert.ToInt16(parameters[1]);
            List<short> classes = new List<short>(servantCfg.attr_base_cfgs_.Keys);
            classes.Sort();
            short offered;
            int code = (int)ErrorNoDefs.eEN_PlayerStateNowNotOP;
            if (handselOffers.TryGetValue(session.player.id_, out offered) && offered == package)
            {
                code = index >= 0 && index < classes.Count ? RESULT_OK : (int)ErrorNoDefs.eEN_ServantNotFound;
            }
            if (code == RESULT_OK)
            {
                handselOffers.Remove(session.player.id_);
                PushServant(link, session.player, NewServant(session.player, classes[index]));
            }
            Log("handsel " + package + " choice " + parameters[1] + ": code " + code);
            SendRpc(link, "ChoseHandselServantRsp", code);
        }

        /// <summary>
        /// Splits equipment of the kept bag (a list of guids) into soul: each yields the soul its
        /// quality gives (SplitRuleCfg, kind 2), twice for a class of the role's two featured ones.
        /// Answered EquipSplitRsp (result code, 1 when a featured one doubled); a guid that is no
        /// equipment of the bag refuses the whole split.
        /// </summary>
        private void OnSplitEquip(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            FullPlayerInfo player = session.player;
            List<ItemDataBase> equips = new List<ItemDataBase>();
            foreach (object one in (VarParamList)parameters[0])
            {
                ItemDataBase item;
                if (!player.bag_data_.items_.TryGetValue(Convert.ToInt64(one), out item) || !itemCfg.equips_.ContainsKey(item.class_id_))
                {
                    Log("split refused: " + one + " is no equipment of the bag");
                    SendRpc(link, "EquipSplitRsp", (short)ErrorNoDefs.eEN_EquipMixEquipNotFound, (sbyte)0);
                    return;
                }
                equips.Add(item);
            }
            List<int> featured = new List<int>();
            foreach (int id in new int[] { player.split_data_.equip_id1_, player.split_data_.equip_id2_ })
            {
                SplitDoubleReward reward;
                if (splitDoublePoolCfg.double_rewrad_pool_.TryGetValue(id, out reward))
                {
                    featured.Add(reward.class_id_);
                }
            }
            int soul = 0;
            sbyte doubled = 0;
            foreach (ItemDataBase item in equips)
            {
                short quality;
                if (!item.ex_attrs_.TryGetValue(EX_QUALITY, out quality))
                {
                    quality = (short)itemCfg.equips_[item.class_id_].default_quality_;
                }
                foreach (SplitReward reward in splitRuleCfg.double_reward_.split_reward_list_)
                {
                    if (reward.type_ == 2 && reward.quality_ == quality)
                    {
                        soul += featured.Contains(item.class_id_) ? reward.soul_ * 2 : reward.soul_;
                        doubled = featured.Contains(item.class_id_) ? (sbyte)1 : doubled;
                    }
                }
                player.bag_data_.items_.Remove(item.guid_);
            }
            player.soul_num_ += soul;
            Log("split " + equips.Count + " equipment(s) into " + soul + " soul, " + player.soul_num_ + " now");
            SendRpc(link, "EquipSplitRsp", (short)ErrorNoDefs.eEN_NoError, doubled);
        }

        /// <summary>The count of an item class in the kept bag.</summary>
        private static int ItemCount(FullPlayerInfo player, int classID)
        {
            int count = 0;
            foreach (KeyValuePair<long, ItemDataBase> item in player.bag_data_.items_)
            {
                if (item.Value.class_id_ == classID)
                {
                    count += item.Value.count_;
                }
            }
            return count;
        }

        /// <summary>Takes count of an item class out of the kept bag; an item used up leaves it.</summary>
        private static void TakeFromBag(FullPlayerInfo player, int classID, int count)
        {
            foreach (KeyValuePair<long, ItemDataBase> item in new List<KeyValuePair<long, ItemDataBase>>(player.bag_data_.items_))
            {
                if (count <= 0 || item.Value.class_id_ != classID)
                {
                    continue;
                }
                int taken = Math.Min(count, item.Value.count_);
                item.Value.count_ -= taken;
                count -= taken;
                if (item.Value.count_ <= 0)
                {
                    player.bag_data_.items_.Remove(item.Key);
                }
            }
        }
    }
}
