// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The answers to the PvP calls: the offline arena's opponent list, the rankings and the bet
// arena's match and fight. They match and answer from the kept state; no game logic: the bet
// arena's fight ends on the stand-in's clock, won by the side of the higher fight point.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The match state MatchInstanceRsp carries: 1 done (back to idle), 2 waiting for an opponent, 3 the opponent found.</summary>
        public const byte MATCH_DONE = 1;
        public const byte MATCH_WAITING = 2;
        public const byte MATCH_FOUND = 3;
        /// <summary>How long the queue waits before the opponent is found.</summary>
        private const int MATCH_DELAY_MS = 3000;
        /// <summary>The bet arena's scene in the shipped scene table.</summary>
        private const int PVP_SCENE = 401;
        /// <summary>The PvP points a win gains; a loss gains none.</summary>
        private const int PVP_WIN_POINTS = 1;
        /// <summary>How long the fight's result shows before the roles go back (the client's clock).</summary>
        private const int PVP_LEAVE_MS = 5000;

        private void RegisterPvpHandlers()
        {
            rpcHandlers["RequestPvPList"] = OnRequestPvPList;
            rpcHandlers["SendGetRankListReq"] = OnGetRankList;
            rpcHandlers["MatchInstance"] = OnMatchInstance;
            rpcHandlers["CancelMatchInstance"] = OnCancelMatchInstance;
            rpcHandlers["ConfirmMatchInstance"] = OnConfirmMatchInstance;
            rpcHandlers["PlayerRequestPvPEnterRoom"] = OnRequestPvPEnterRoom;
            rpcHandlers["OfflinePvpOnServantDie"] = OnOfflinePvpServantDie;
            rpcHandlers["GetRankServantByPlayerID"] = OnGetRankServants;
            LoadTable(offlinePvpCfg, "DataConfig/OfflinePvPCfg");
            RpcHandler useItem = rpcHandlers["UseItem"];
            rpcHandlers["UseItem"] = (link, session, parameters) => OnUseRecoveryItem(useItem, link, session, parameters);
        }

        /// <summary>
        /// An item use (the UseItem handler given) that takes one of the arena's recovery item
        /// (OfflinePvPCfg's recovery_item_id_) out of the kept bag gives the fights back up to the
        /// day's count (daily_enter_count_), told with OnAddOfflinePvpEenterCountRsp (fights added).
        /// </summary>
        private void OnUseRecoveryItem(RpcHandler useItem, Link link, Session session, object[] parameters)
        {
            FullPlayerInfo player = session.player;
            int recoveryItem = offlinePvpCfg.misc_data_.recovery_item_id_;
            int held = player == null ? 0 : ItemCount(player, recoveryItem);
            useItem(link, session, parameters);
            if (player == null || ItemCount(player, recoveryItem) >= held)
                return;
            short added = (short)(offlinePvpCfg.misc_data_.daily_enter_count_ - player.offline_pvp_.enter_count_);
            player.offline_pvp_.enter_count_ += added;
            Log("arena fights back to " + player.offline_pvp_.enter_count_);
            SendRpc(link, "OnAddOfflinePvpEenterCountRsp", added);
        }

        /// <summary>
        /// A ranked player's servants asked for (rank kind, player id): the kept role's fighting
        /// servants, pushed as MsgMiscRankServantDataGC; an unknown player gets none.
        /// </summary>
        private void OnGetRankServants(Link link, Session session, object[] parameters)
        {
            long playerID = Convert.ToInt64(parameters[1]);
            MsgMiscRankServantDataGC msg = new MsgMiscRankServantDataGC();
            FullPlayerInfo player = FindRole(playerID);
            if (player != null)
            {
                foreach (ServantItemData servant in FightServants(player).Values)
                    msg.body_.servants_[servant.guid_] = servant;
            }
            link.Send(msg);
        }

        /// <summary>
        /// The offline arena's opponents: every other kept role, by its arena rank, with its
        /// fighting servants, pushed as MsgPvpRequestOfflinePvpListRsp.
        /// </summary>
        private void OnRequestPvPList(Link link, Session session, object[] parameters)
        {
            if (session.player == null)
            {
                return;
            }
            MsgPvpRequestOfflinePvpListRsp msg = new MsgPvpRequestOfflinePvpListRsp();
            foreach (Account account in accounts.byName.Values)
            {
                foreach (FullPlayerInfo other in account.players)
                {
                    if (other.id_ == session.player.id_)
                    {
                        continue;
                    }
                    OfflinePvpRankData data = new OfflinePvpRankData();
                    data.player_id_ = other.id_;
                    data.rank_ = other.offline_pvp_.rank_;
                    data.player_name_ = other.name_;
                    data.level_ = other.level_;
                    data.fight_point_ = other.fight_point_;
                    data.servants_.fight_servants_.AddRange(FightServants(other).Values);
                    msg.body_.matchs_.Add(data);
                }
            }
            link.Send(msg);
        }

        /// <summary>
        /// A ranking request (the server's kind code, the time of the list held): answers
        /// GetRankInfoRsp with the ranking's tab kind (0 battle power, 1 arena, 2 hegemony,
        /// 3 tower); the stand-in keeps no rankings, so no list follows.
        /// </summary>
        private void OnGetRankList(Link link, Session session, object[] parameters)
        {
            int kind = parameters.Length > 0 ? Convert.ToInt32(parameters[0]) : -1;
            byte tab;
            switch (kind)
            {
                case 24: tab = 0; break;
                case 16: tab = 1; break;
                case 20: tab = 2; break;
                case 0: tab = 3; break;
                default:
                    Log("no ranking of the kind " + kind);
                    return;
            }
            SendRankList(link, (short)kind);
            SendRpc(link, "GetRankInfoRsp", tab);
        }

        /// <summary>
        /// The ranking of a kind (MsgMiscRankListGC): every kept role with its fighting servants,
        /// by its key: the arena's rank upward, the others downward.
        /// </summary>
        private void SendRankList(Link link, short kind)
        {
            MsgMiscRankListGC list = new MsgMiscRankListGC();
            list.body_.rank_type_ = kind;
            list.body_.update_time_ = ServerTime();
            List<FullPlayerInfo> roles = new List<FullPlayerInfo>();
            foreach (Account account in accounts.byName.Values)
                roles.AddRange(account.players);
            roles.Sort((a, b) => kind == 16 ? RankKey(a, kind).CompareTo(RankKey(b, kind)) : RankKey(b, kind).CompareTo(RankKey(a, kind)));
            foreach (FullPlayerInfo role in roles)
            {
                RankInfo row = new RankInfo();
                row.rank_keys_ = RankKey(role, kind);
                row.player_ = new PlayerInfo(role);
                row.fight_servants_ = FightServants(role);
                list.body_.rank_list_.Add(row);
            }
            link.Send(list);
        }

        /// <summary>A role's key in a ranking: fight point (24), arena rank (16), hegemony point (20), tower floors (0).</summary>
        private static int RankKey(FullPlayerInfo role, short kind)
        {
            switch (kind)
            {
                case 24: return role.fight_point_;
                case 16: return role.offline_pvp_.rank_;
                case 20: return role.hegemony_data_.point_;
                default:
                    ActivityStatus tower;
                    return role.activity_stats_.activity_info.TryGetValue(DEFEND_ACTIVITY, out tower) ? tower.cur_count_ : 0;
            }
        }

        /// <summary>The offline arena's scene in the shipped scene table.</summary>
        private const int OFFLINE_PVP_SCENE = 501;

        /// <summary>The offline arena's table: the day's fights and the item that gives them back.</summary>
        private readonly OfflinePvPCfg offlinePvpCfg = new OfflinePvPCfg();

        /// <summary>
        /// A new role's place in the offline arena: the day's fights, the rank after the last kept
        /// one and its fight point, as the client counts it: attack + defence + hp/10 of its
        /// fighting servants' classes and its bag's assisting ones (CalcTotalAssistData); a guid
        /// or class not found counts nothing.
        /// </summary>
        private void JoinArena(FullPlayerInfo player)
        {
            int atk = 0, def = 0, hp = 0;
            List<ServantItemData> counted = new List<ServantItemData>(FightServants(player).Values);
            foreach (ServantItemData servant in player.servant_bag_data_.items_.Values)
            {
                if (servant.status_ == (sbyte)GameCommon.ServantStatus.SERVANT_ASSIST)
                    counted.Add(servant);
            }
            foreach (ServantItemData servant in counted)
            {
                ServantAttrCfg attr;
                if (!servantCfg.attr_base_cfgs_.TryGetValue(servant.class_id_, out attr))
                    continue;
                atk += attr.atk_;
                def += attr.def_;
                hp += attr.hp_;
            }
            player.fight_point_ = atk + def + hp / 10;
            int last = 0;
            foreach (Account account in accounts.byName.Values)
            {
                foreach (FullPlayerInfo other in account.players)
                    last = Math.Max(last, other.offline_pvp_.rank_);
            }
            player.offline_pvp_.rank_ = last + 1;
            player.offline_pvp_.enter_count_ = (short)offlinePvpCfg.misc_data_.daily_enter_count_;
        }

        /// <summary>
        /// Fights an offline arena opponent (rank, player id): one of the role's fights is taken
        /// (OnAddOfflinePvpEenterCountRsp -1), the role enters the arena's scene and
        /// OfflinePvpPlayerEnterScene names the opponent there. With no fight left it is refused
        /// (PlayerEnterOfflinePvpFaildRsp).
        /// </summary>
        private void OnRequestPvPEnterRoom(Link link, Session session, object[] parameters)
        {
            long opponentID = Convert.ToInt64(parameters[1]);
            if (session.player.offline_pvp_.enter_count_ <= 0)
            {
                Log("no arena fight left");
                SendRpc(link, "PlayerEnterOfflinePvpFaildRsp", (short)ErrorNoDefs.eEN_PlayerStateNowNotOP);
                return;
            }
            session.player.offline_pvp_.enter_count_--;
            SendRpc(link, "OnAddOfflinePvpEenterCountRsp", (short)-1);
            session.roomReturnScene = session.player.scene_id_;
            session.arenaOpponent = FindRole(opponentID);
            session.arenaDead = new HashSet<long>();
            SendScene(link, session.player, OFFLINE_PVP_SCENE);
            SendRpc(link, "OfflinePvpPlayerEnterScene", opponentID, Convert.ToInt32(parameters[0]));
        }

        /// <summary>
        /// A servant died in the offline arena (its id, the killer's): when all the fighting
        /// servants of one side are dead, the fight's reward follows, passed when the opponent's
        /// fell. A win over a better-ranked opponent swaps the two kept ranks and tells the new one
        /// (PlayerChangeRankRsp) and the opponents' new list; the reward carries the old rank in
        /// gold_ and the new one in silver_, 0 when it didn't change, as the results window reads
        /// them.
        /// </summary>
        private void OnOfflinePvpServantDie(Link link, Session session, object[] parameters)
        {
            if (session.arenaDead == null)
                return;
            session.arenaDead.Add(Convert.ToInt64(parameters[0]));
            bool won = session.arenaOpponent != null && AllDead(session.arenaOpponent, session.arenaDead);
            if (!won && !AllDead(session.player, session.arenaDead))
                return;
            MsgSceneMissionRewardGC reward = new MsgSceneMissionRewardGC();
            reward.body_.is_passed_ = won;
            int rank = session.player.offline_pvp_.rank_;
            reward.body_.rewards_.gold_ = rank;
            if (won && session.arenaOpponent.offline_pvp_.rank_ < rank)
            {
                reward.body_.rewards_.silver_ = session.player.offline_pvp_.rank_ = session.arenaOpponent.offline_pvp_.rank_;
                session.arenaOpponent.offline_pvp_.rank_ = rank;
                SendRpc(link, "PlayerChangeRankRsp", session.player.offline_pvp_.rank_);
                OnRequestPvPList(link, session, parameters);
            }
            session.arenaDead = null;
            link.Send(reward);
        }

        /// <summary>The kept role of that id, or null.</summary>
        private FullPlayerInfo FindRole(long id)
        {
            foreach (Account account in accounts.byName.Values)
            {
                FullPlayerInfo role = account.players.Find(p => p.id_ == id);
                if (role != null)
                    return role;
            }
            return null;
        }

        /// <summary>A role's fighting servants that its bag holds, by their slot.</summary>
        private static Map<sbyte, ServantItemData> FightServants(FullPlayerInfo role)
        {
            Map<sbyte, ServantItemData> servants = new Map<sbyte, ServantItemData>();
            foreach (var fight in role.servant_bag_data_.fight_servant_guid_)
            {
                ServantItemData servant;
                if (role.servant_bag_data_.items_.TryGetValue(fight.Value.guid_, out servant))
                    servants[fight.Key] = servant;
            }
            return servants;
        }

        private static bool AllDead(FullPlayerInfo player, HashSet<long> dead)
        {
            foreach (var fight in player.servant_bag_data_.fight_servant_guid_)
            {
                if (!dead.Contains(fight.Value.guid_))
                    return false;
            }
            return true;
        }

        /// <summary>The first other kept role with fighting servants, or null.</summary>
        private FullPlayerInfo FindRival(FullPlayerInfo player)
        {
            FullPlayerInfo rival = null;
            foreach (Account account in accounts.byName.Values)
                rival = rival ?? account.players.Find(p => p.id_ != player.id_ && p.servant_bag_data_.fight_servant_guid_.Count > 0);
            return rival;
        }

        /// <summary>
        /// Joins the bet arena's queue (the bet kind): answers MatchInstanceRsp (scene, state,
        /// result code, serial) waiting. A moment later, while still queued, the opponent is found
        /// (FindRival): MsgScenePlayerMatchInstanceSuccessGC with both fight points, then the state
        /// found. With no rival none ever comes.
        /// </summary>
        private void OnMatchInstance(Link link, Session session, object[] parameters)
        {
            Log("match queue joined, kind " + (parameters.Length > 0 ? parameters[0] : "?"));
            session.pvpQueued = true;
            SendRpc(link, "MatchInstanceRsp", (short)0, MATCH_WAITING, (short)RESULT_OK, 0);
            Later(session, MATCH_DELAY_MS, later =>
            {
                if (!session.pvpQueued)
                    return;
                FullPlayerInfo rival = FindRival(session.player);
                if (rival == null)
                    return;
                session.pvpRival = rival;
                MsgScenePlayerMatchInstanceSuccessGC found = new MsgScenePlayerMatchInstanceSuccessGC();
                found.body_.self_battle_point_ = session.player.fight_point_;
                found.body_.other_battle_point_ = rival.fight_point_;
                later.Send(found);
                SendRpc(later, "MatchInstanceRsp", (short)0, MATCH_FOUND, (short)RESULT_OK, 0);
            });
        }

        /// <summary>Leaves the queue: MatchInstanceRsp done.</summary>
        private void OnCancelMatchInstance(Link link, Session session, object[] parameters)
        {
            Log("match queue left");
            session.pvpQueued = false;
            session.pvpRival = null;
            SendRpc(link, "MatchInstanceRsp", (short)0, MATCH_DONE, (short)RESULT_OK, 0);
        }

        /// <summary>
        /// The opponent found is confirmed: MatchInstanceRsp done, the role enters the bet arena's
        /// scene, and a moment later the opponent comes (MsgPlayerEnterAoi) in the other camp with
        /// its fighting servants. The fight ends options.pvpFightSeconds later (EndPvpFight).
        /// With no opponent found the state is refused.
        /// </summary>
        private void OnConfirmMatchInstance(Link link, Session session, object[] parameters)
        {
            FullPlayerInfo rival = session.pvpRival;
            if (rival == null)
            {
                SendRpc(link, "MatchInstanceRsp", (short)0, MATCH_DONE, (short)ErrorNoDefs.eEN_PlayerStateNowNotOP, 0);
                return;
            }
            session.pvpQueued = false;
            SendRpc(link, "MatchInstanceRsp", (short)PVP_SCENE, MATCH_DONE, (short)RESULT_OK, 0);
            session.roomReturnScene = session.player.scene_id_;
            SendScene(link, session.player, PVP_SCENE);
            MsgPlayerEnterAoi enter = new MsgPlayerEnterAoi();
            enter.body_.player_info_ = new PlayerInfo(rival);
            enter.body_.player_info_.camp_ = (sbyte)(session.player.camp_ + 1);
            enter.body_.fight_servants_ = FightServants(rival);
            Later(session, OPPONENT_DELAY_MS, later => later.Send(enter));
            Later(session, OPPONENT_DELAY_MS + options.pvpFightSeconds * 1000, later => EndPvpFight(later, session, rival));
        }

        /// <summary>
        /// The bet arena's fight ends: MsgScenePvpOverGC names the winner, the side of the higher
        /// fight point (the role's on a tie), and each side's points gained, which its kept
        /// pvp_point_ adds; after the result's clock the role goes back to the scene it came from.
        /// </summary>
        private void EndPvpFight(Link link, Session session, FullPlayerInfo rival)
        {
            if (session.pvpRival != rival)
                return;
            session.pvpRival = null;
            FullPlayerInfo winner = session.player.fight_point_ >= rival.fight_point_ ? session.player : rival;
            MsgScenePvpOverGC over = new MsgScenePvpOverGC();
            over.body_.winner_id_ = winner.id_;
            foreach (FullPlayerInfo side in new FullPlayerInfo[] { session.player, rival })
            {
                PvpPlayerRewardInfo reward = new PvpPlayerRewardInfo();
                reward.player_id_ = side.id_;
                reward.name_ = side.name_;
                reward.pvp_point_ = side == winner ? PVP_WIN_POINTS : 0;
                side.pvp_point_ += reward.pvp_point_;
                over.body_.rewards_[side.id_] = reward;
            }
            link.Send(over);
            Later(session, PVP_LEAVE_MS, later => SendScene(later, session.player, session.roomReturnScene));
        }
    }
}
