// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The answers to the PvP calls: the offline arena's opponent list, the rankings and the bet
// arena's match. They match and answer from the kept state; no game logic.
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The match state MatchInstanceRsp carries: 1 done (back to idle), 2 waiting for an opponent.</summary>
        public const byte MATCH_DONE = 1;
        public const byte MATCH_WAITING = 2;

        private void RegisterPvpHandlers()
        {
            rpcHandlers["RequestPvPList"] = OnRequestPvPList;
            rpcHandlers["SendGetRankListReq"] = OnGetRankList;
            rpcHandlers["MatchInstance"] = OnMatchInstance;
            rpcHandlers["CancelMatchInstance"] = OnCancelMatchInstance;
            rpcHandlers["PlayerRequestPvPEnterRoom"] = OnRequestPvPEnterRoom;
            rpcHandlers["OfflinePvpOnServantDie"] = OnOfflinePvpServantDie;
            rpcHandlers["GetRankServantByPlayerID"] = OnGetRankServants;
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
                    return role.activity_stats_.activity_info.TryGetValue(DEFEND_ACTIVITY, out tower) ? tower.done_count_ : 0;
            }
        }

        /// <summary>The offline arena's scene in the shipped scene table.</summary>
        private const int OFFLINE_PVP_SCENE = 501;

        /// <summary>
        /// Fights an offline arena opponent (rank, player id): the role enters the arena's scene and
        /// OfflinePvpPlayerEnterScene names the opponent there.
        /// </summary>
        private void OnRequestPvPEnterRoom(Link link, Session session, object[] parameters)
        {
            long opponentID = Convert.ToInt64(parameters[1]);
            session.roomReturnScene = session.player.scene_id_;
            session.arenaOpponent = FindRole(opponentID);
            session.arenaDead = new HashSet<long>();
            SendScene(link, session.player, OFFLINE_PVP_SCENE);
            SendRpc(link, "OfflinePvpPlayerEnterScene", opponentID, Convert.ToInt32(parameters[0]));
        }

        /// <summary>
        /// A servant died in the offline arena (its id, the killer's): when all the fighting
        /// servants of one side are dead, the fight's reward follows, passed when the opponent's
        /// fell. A win over a better-ranked opponent swaps the two kept ranks; the reward carries
        /// the old rank in gold_ and the new one in silver_, as the results window reads them.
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
            reward.body_.rewards_.silver_ = rank;
            if (won && session.arenaOpponent.offline_pvp_.rank_ < rank)
            {
                reward.body_.rewards_.silver_ = session.player.offline_pvp_.rank_ = session.arenaOpponent.offline_pvp_.rank_;
                session.arenaOpponent.offline_pvp_.rank_ = rank;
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

        /// <summary>
        /// Joins the bet arena's queue (the bet kind): answers MatchInstanceRsp (scene, state,
        /// result code, serial) waiting; no opponent ever comes.
        /// </summary>
        private void OnMatchInstance(Link link, Session session, object[] parameters)
        {
            Log("match queue joined, kind " + (parameters.Length > 0 ? parameters[0] : "?"));
            SendRpc(link, "MatchInstanceRsp", (short)0, MATCH_WAITING, (short)RESULT_OK, 0);
        }

        /// <summary>Leaves the queue: MatchInstanceRsp done.</summary>
        private void OnCancelMatchInstance(Link link, Session session, object[] parameters)
        {
            Log("match queue left");
            SendRpc(link, "MatchInstanceRsp", (short)0, MATCH_DONE, (short)RESULT_OK, 0);
        }
    }
}
