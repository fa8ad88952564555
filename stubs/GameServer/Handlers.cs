// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The answers to the client's messages and to its calls by name (RPCs). Each answers what the
// client's handler reads, built from the request and the account's kept state; no game logic.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using ConfigWriter;
using CoreSystem.Basis;
using GameCommon.Net;
using GameCommon.Serialize;
using GameData.NetMsgDef;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>
        /// Answers a call by name: the link and session it came on, and its parameters as
        /// VarParam wrote them.
        /// </summary>
        public delegate void RpcHandler(Link link, Session session, object[] parameters);

        /// <summary>Result codes of the login replies (see LoginRespone, LoginCreatePlayerResponeGC): ids of the game's message table (MessageCfg), whose text the client shows.</summary>
        public const int RESULT_OK = 0;
        public const int RESULT_NO_ACCOUNT = 101;
        public const int RESULT_WRONG_PASSWORD = 102;
        public const int RESULT_NAME_TAKEN = 103;
        public const int RESULT_NOT_LOGGED_IN = 104;
        public const int RESULT_NO_PLAYER = 105;

        /// <summary>The calls by name the stand-in answers: the function name the client sends, its handler.</summary>
        private readonly Dictionary<string, RpcHandler> rpcHandlers = new Dictionary<string, RpcHandler>();

        /// <summary>
        /// The answers that refuse a call whose handler can't read its parameters, for the calls
        /// whose reply carries a result code; the others are refused unanswered.
        /// </summary>
        private readonly Dictionary<string, RpcHandler> refusals = new Dictionary<string, RpcHandler>();

        /// <summary>The id of the last order made; orders are never paid.</summary>
        private long lastOrderID = 0;

        /// <summary>The rows of the game's tables (data/DataConfig.json, beside the accounts' folder), read once.</summary>
        private Dictionary<string, object> tableRows;

        /// <summary>The game's constants, the revive's price among them.</summary>
        private readonly GlobalConstCfg globalCfg = new GlobalConstCfg();

        /// <summary>Fills a table's root struct from its rows, as the game's tables hold them; without the file the start stops, naming it.</summary>
        private void LoadTable(object table, string path)
        {
            if (tableRows == null)
            {
                string file = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(options.accountsFile)), "../DataConfig.json"));
                tableRows = (Dictionary<string, object>)new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(File.ReadAllText(file));
            }
            object rows;
            if (tableRows.TryGetValue(path, out rows))
            {
                TableWriter.Fill(table, (Dictionary<string, object>)((Dictionary<string, object>)rows)["data"]);
            }
        }

        private void RegisterHandlers()
        {
            handlers[MsgVersionCheckRequest.opCode] = OnVersionCheck;
            handlers[MsgLoginRequest.opCode] = OnLogin;
            handlers[MsgLogoutRequest.opCode] = OnLogout;
            handlers[MsgLoginCreatePlayerRequestCG.opCode] = OnCreatePlayer;
            handlers[MsgGenRandNameRequestCG.opCode] = OnGenRandName;
            handlers[MsgLoginSelectFirstServantRequestCG.opCode] = OnSelectFirstServant;
            handlers[MsgLoginDeletePlayerRequestCG.opCode] = OnDeletePlayer;
            handlers[MsgScenePlayerEnterSceneRequest.opCode] = OnEnterScene;
            handlers[MsgScenePlayerSceneInitComplete.opCode] = OnSceneInitComplete;
            handlers[MsgScenePlayerBackToRoleSelectRequest.opCode] = OnBackToRoleSelect;
            handlers[MsgLogFirstPassMissionCG.opCode] = OnLogFirstPassMission;
            handlers[MsgSceneRpcCallCG.opCode] = OnRpcCall;

            rpcHandlers["UseItem"] = OnUseItem;
            rpcHandlers["UpdateDaily"] = (link, session, parameters) => UpdateDaily();
            refusals["UseItem"] = (link, session, parameters) => SendRpc(link, "ItemOperationRsp", (short)ErrorNoDefs.eEN_ItemCntNotEnough, 0, 0);
            refusals["RequestOrder"] = (link, session, parameters) => SendRpc(link, "RequestOrderRsp", 0L, (short)0, 0, 0, (short)0, (short)ErrorNoDefs.eEN_CommodityNotFound);
            rpcHandlers["EnterRoom"] = OnEnterRoom;
            rpcHandlers["LeaveRoom"] = OnLeaveRoom;
            rpcHandlers["MissionEnterStage"] = (link, session, parameters) => SendRpc(link, "MissionEnterStageRsp", System.Convert.ToInt32(parameters[0]), (short)RESULT_OK);
            rpcHandlers["CheckMissionComplete"] = OnCheckMissionComplete;
            rpcHandlers["RespawnReq"] = OnRespawn;
            rpcHandlers["MissionFailed"] = OnMissionFailed;
            rpcHandlers["SelectMissionReward"] = (link, session, parameters) => SendRpc(link, "SelectMissionRewardRsp", (short)RESULT_OK);
            rpcHandlers["SelectMissionRewardGold"] = (link, session, parameters) => SendRpc(link, "SelectMissionRewardGoldRsp", (short)RESULT_OK);
            LoadTable(globalCfg, "DataConfig/GlobalConstCfg");
            rpcHandlers["SendWorldChatMessage"] = OnChatMessage;
            RegisterShopHandlers();
            RegisterMailHandlers();
            RegisterPvpHandlers();
            RegisterHegemonyHandlers();
            RegisterGrowthHandlers();
            RegisterRecruitHandlers();
            RegisterSettingHandlers();

            // Purchases are always refused: nothing credits gold.
            rpcHandlers["RequestOrder"] = OnRequestOrder;
            rpcHandlers["Recharge"] = RefusePurchase;
            rpcHandlers["VipTestRechargeGold"] = RefusePurchase;
            RegisterActivityHandlers();
            // Last: the calls registered above push what they change.
            RegisterPushHandlers();
        }

        private static T Get<T>(TMemoryBufferEx buf) where T : MsgHeader, new()
        {
            T msg = new T();
            MsgHeader.GetMsg(buf, ref msg);
            return msg;
        }

        /// <summary>Calls the client's function by name with the parameters, as the game server's RPC does.</summary>
        public static void SendRpc(Link link, string funcName, params object[] parameters)
        {
            MsgSceneRpcCallGC msg = new MsgSceneRpcCallGC();
            msg.body_.func_name_ = funcName;
            TMemoryBufferEx args = new TMemoryBufferEx(64);
            VarParam.WriteArray(parameters, new TBinaryProtocol(args));
            msg.body_.parameters_data_.Reset(args);
            link.Send(msg);
        }

        private void OnVersionCheck(Link link, TMemoryBufferEx buf)
        {
            MsgVersionCheckRequest request = Get<MsgVersionCheckRequest>(buf);
            MsgVersionCheckRespone reply = new MsgVersionCheckRespone();
            reply.body_.version_ = msg_base_defConstants.MESSAGE_VERSION_CG;
            reply.body_.result_ = request.body_.version_ == msg_base_defConstants.MESSAGE_VERSION_CG ? RESULT_OK : 1;
            link.Send(reply);
        }

        /// <summary>
        /// Checks the account and password; on success the session holds the account, which a
        /// session that held it before loses.
        /// </summary>
        private void OnLogin(Link link, TMemoryBufferEx buf)
        {
            LoginRequest request = Get<MsgLoginRequest>(buf).body_;
            MsgLoginRespone reply = new MsgLoginRespone();
            Account account;
            if (!accounts.byName.TryGetValue(request.account_name_, out account))
            {
                reply.body_.result_ = RESULT_NO_ACCOUNT;
            }
            else if (account.password != request.account_password_)
            {
                reply.body_.result_ = RESULT_WRONG_PASSWORD;
            }
            else
            {
                foreach (Session other in sessions.Values)
                {
                    if (other.account == account)
                    {
                        other.account = null;
                        other.player = null;
                    }
                }
                link.session.account = account;
                reply.body_.result_ = RESULT_OK;
                reply.body_.account_id_ = account.accountID;
                reply.body_.last_used_player_id_ = account.lastUsedPlayerID;
                foreach (FullPlayerInfo player in account.players)
                {
                    reply.body_.players_.Add(new PlayerInfo(player));
                }
            }
            Log("login " + request.account_name_ + (request.is_relogin_ ? " (relogin)" : "") + ": " + reply.body_.result_);
            link.Send(reply);
        }

        private void OnLogout(Link link, TMemoryBufferEx buf)
        {
            link.session.account = null;
            link.session.player = null;
            link.session.sceneReady = false;
        }

        /// <summary>The session's account when it is the one the request names, else null.</summary>
        private static Account LoggedIn(Link link, long accountID)
        {
            Account account = link.session.account;
            return account != null && account.accountID == accountID ? account : null;
        }

        private void OnCreatePlayer(Link link, TMemoryBufferEx buf)
        {
            LoginCreatePlayerRequestCG request = Get<MsgLoginCreatePlayerRequestCG>(buf).body_;
            MsgLoginCreatePlayerResponeGC reply = new MsgLoginCreatePlayerResponeGC();
            Account account = LoggedIn(link, request.account_id_);
            if (account == null)
            {
                reply.body_.result_ = RESULT_NOT_LOGGED_IN;
            }
            else if (string.IsNullOrEmpty(request.name_) || accounts.NameTaken(request.name_))
            {
                reply.body_.result_ = RESULT_NAME_TAKEN;
            }
            else
            {
                FullPlayerInfo player = accounts.NewPlayer(account, request.job_, request.name_);
                JoinArena(player);
                reply.body_.result_ = RESULT_OK;
                reply.body_.player_ = new PlayerInfo(player);
            }
            link.Send(reply);
        }

        private void OnGenRandName(Link link, TMemoryBufferEx buf)
        {
            MsgGenRandNameResponeGC reply = new MsgGenRandNameResponeGC();
            List<string> free = accounts.randNames.FindAll(n => !accounts.NameTaken(n));
            reply.body_.name_ = free.Count > 0 ? free[random.Next(free.Count)] : "侠客" + random.Next(10000);
            link.Send(reply);
        }

        private void OnSelectFirstServant(Link link, TMemoryBufferEx buf)
        {
            LoginSelectFirstServantRequestCG request = Get<MsgLoginSelectFirstServantRequestCG>(buf).body_;
            MsgLoginSelectFirstServantResponeGC reply = new MsgLoginSelectFirstServantResponeGC();
            reply.body_.result_ = LoggedIn(link, request.account_id_) == null ? RESULT_NOT_LOGGED_IN : RESULT_OK;
            reply.body_.class_id_ = request.class_id_;
            link.Send(reply);
        }

        private void OnDeletePlayer(Link link, TMemoryBufferEx buf)
        {
            LoginDeletePlayerRequestCG request = Get<MsgLoginDeletePlayerRequestCG>(buf).body_;
            MsgLoginDeletePlayerResponeGC reply = new MsgLoginDeletePlayerResponeGC();
            Account account = LoggedIn(link, request.account_id_);
            reply.body_.account_id_ = request.account_id_;
            reply.body_.player_id_ = request.player_id_;
            if (account == null)
            {
                reply.body_.result_ = RESULT_NOT_LOGGED_IN;
            }
            else
            {
                reply.body_.result_ = account.players.RemoveAll(p => p.id_ == request.player_id_) > 0 ? (short)RESULT_OK : (short)RESULT_NO_PLAYER;
            }
            link.Send(reply);
        }

        /// <summary>
        /// Answers the role's whole kept record, then its mails (MsgMiscReceiveEmailListGC); the
        /// session holds the role from now on.
        /// </summary>
        private void OnEnterScene(Link link, TMemoryBufferEx buf)
        {
            ScenePlayerEnterSceneRequest request = Get<MsgScenePlayerEnterSceneRequest>(buf).body_;
            MsgScenePlayerEnterSceneRespone reply = new MsgScenePlayerEnterSceneRespone();
            Account account = LoggedIn(link, request.account_id_);
            FullPlayerInfo player = account == null ? null : account.players.Find(p => p.id_ == request.player_id_);
            if (account == null)
            {
                reply.body_.result_ = RESULT_NOT_LOGGED_IN;
            }
            else if (player == null)
            {
                reply.body_.result_ = RESULT_NO_PLAYER;
            }
            else
            {
                account.lastUsedPlayerID = player.id_;
                link.session.player = player;
                player.login_time_ = ServerTime();
                link.session.sceneReady = false;
                SendScene(link, player, player.scene_id_);
                SendMails(link, player);
                return;
            }
            link.Send(reply);
        }

        /// <summary>
        /// Enters a room (a mission's scene, its number first): EnterRoomRsp, then the role enters
        /// that scene as at the login; LeaveRoom sends it back to the scene it came from.
        /// </summary>
        private void OnEnterRoom(Link link, Session session, object[] parameters)
        {
            short sceneNo = System.Convert.ToInt16(parameters[0]);
            SendRpc(link, "EnterRoomRsp", sceneNo, (short)RESULT_OK);
            session.roomReturnScene = session.player.scene_id_;
            session.roomRespawns = 0;
            SendScene(link, session.player, sceneNo);
        }

        private void OnLeaveRoom(Link link, Session session, object[] parameters)
        {
            SendRpc(link, "LeaveRoomRsp", (short)RESULT_OK);
            SendScene(link, session.player, session.roomReturnScene);
        }

        /// <summary>
        /// A mission's end (passed, its time): MissionCompletedRsp, then the mission's reward,
        /// passed as the client says, with no rewards kept here.
        /// </summary>
        private void OnCheckMissionComplete(Link link, Session session, object[] parameters)
        {
            SendRpc(link, "MissionCompletedRsp", (short)RESULT_OK);
            SendMissionReward(link, System.Convert.ToBoolean(parameters[0]));
        }

        /// <summary>A mission's reward message, passed or not, with no rewards kept here.</summary>
        private static void SendMissionReward(Link link, bool passed)
        {
            MsgSceneMissionRewardGC reward = new MsgSceneMissionRewardGC();
            reward.body_.is_passed_ = passed;
            link.Send(reward);
        }

        /// <summary>
        /// A revive in a room (revive type, recovery type), paid in the revive item as
        /// GlobalConstCfg prices it, the price rising with each revive of the room: RespawnRsp
        /// (revive type, recovery type, result code); refused when the bag holds too few.
        /// </summary>
        private void OnRespawn(Link link, Session session, object[] parameters)
        {
            short reviveType = Convert.ToInt16(parameters[0]);
            short recoveryType = Convert.ToInt16(parameters[1]);
            int price = globalCfg.respawn_item_count_ + globalCfg.respawn_item_increase_count_ * session.roomRespawns;
            int count = ItemCount(session.player, globalCfg.respawn_item_id_);
            if (count < price)
            {
                Log("revive refused: " + count + " of item " + globalCfg.respawn_item_id_ + " held, " + price + " asked");
                SendRpc(link, "RespawnRsp", reviveType, recoveryType, (short)ErrorNoDefs.eEN_ItemCntNotEnough);
                return;
            }
            TakeFromBag(session.player, globalCfg.respawn_item_id_, price);
            session.roomRespawns += 1;
            SendRpc(link, "RespawnRsp", reviveType, recoveryType, (short)RESULT_OK);
        }

        /// <summary>A mission given up: MissionFailedRsp, then the mission's reward message, not passed.</summary>
        private void OnMissionFailed(Link link, Session session, object[] parameters)
        {
            SendRpc(link, "MissionFailedRsp", (short)RESULT_OK);
            SendMissionReward(link, false);
        }

        private static void SendScene(Link link, FullPlayerInfo player, int sceneNo)
        {
            MsgScenePlayerEnterSceneRespone reply = new MsgScenePlayerEnterSceneRespone();
            reply.body_.result_ = RESULT_OK;
            reply.body_.scene_id_ = sceneNo;
            reply.body_.player_info_ = player;
            link.Send(reply);
        }

        private void OnSceneInitComplete(Link link, TMemoryBufferEx buf)
        {
            link.session.sceneReady = link.session.player != null;
            NotifyActivityInit(link);
        }

        private void OnBackToRoleSelect(Link link, TMemoryBufferEx buf)
        {
            link.session.player = null;
            link.session.sceneReady = false;
            link.Send(new MsgScenePlayerBackToRoleSelectRespone());
        }

        private void OnLogFirstPassMission(Link link, TMemoryBufferEx buf)
        {
            LogFirstPassMissionInfo info = Get<MsgLogFirstPassMissionCG>(buf).body_;
            Log("first pass of scene " + info.scene_no_ + " by account " + info.account_id_);
        }

        /// <summary>
        /// Hands a call by name to its handler in rpcHandlers; one without a handler is only
        /// logged. A call whose handler can't read its parameters is refused (its refusal sent,
        /// where it has one) and the link kept.
        /// </summary>
        private void OnRpcCall(Link link, TMemoryBufferEx buf)
        {
            SceneRpcCallCG call = Get<MsgSceneRpcCallCG>(buf).body_;
            object[] parameters = VarParam.ReadArray(new TBinaryProtocol(call.parameters_data_));
            RpcHandler handler;
            if (!rpcHandlers.TryGetValue(call.func_name_, out handler))
            {
                Log("no answer for the call " + call.func_name_);
                return;
            }
            try
            {
                handler(link, link.session, parameters);
                Log("call " + call.func_name_ + " answered");
            }
            catch (Exception e)
            {
                Log("call " + call.func_name_ + " refused: " + e.GetType().Name + ": " + e.Message);
                if (refusals.TryGetValue(call.func_name_, out handler))
                {
                    handler(link, link.session, parameters);
                }
            }
        }

        /// <summary>
        /// A chat message (channel, text): sent to every role in a scene, its sender's too, as
        /// MsgMiscBroadCastChatMessageGC with the sender's name and level.
        /// </summary>
        private void OnChatMessage(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            MsgMiscBroadCastChatMessageGC msg = new MsgMiscBroadCastChatMessageGC();
            msg.body_.chat_info_.channel_type_ = Convert.ToSByte(parameters[0]);
            msg.body_.chat_info_.sender_name_ = session.player.name_;
            msg.body_.chat_info_.sender_level_ = session.player.level_;
            msg.body_.chat_info_.msg_content_ = Convert.ToString(parameters[1]);
            msg.body_.chat_info_.send_time_ = ServerTime();
            int sent = 0;
            foreach (Session other in sessions.Values)
            {
                if (other.link != null && other.player != null)
                {
                    other.link.Send(msg);
                    ++sent;
                }
            }
            Log("world chat from " + session.player.name_ + " sent to " + sent + " role(s)");
        }

        /// <summary>
        /// Uses an item of the kept bag (guid, count): takes it out by the count, counts the uses
        /// of its class id and answers ItemOperationRsp (result code, item id, count). A guid the
        /// bag doesn't hold, a count below one or above the one held is refused.
        /// </summary>
        private void OnUseItem(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            int count = parameters.Length > 1 ? Convert.ToInt32(parameters[1]) : 1;
            ItemDataBase item;
            if (!session.player.bag_data_.items_.TryGetValue(guid, out item) || count < 1 || count > item.count_)
            {
                Log("item use refused: " + count + " of " + guid);
                refusals["UseItem"](link, session, parameters);
                return;
            }
            int itemID = item.class_id_;
            item.count_ -= count;
            if (item.count_ == 0)
            {
                session.player.bag_data_.items_.Remove(guid);
            }
            Map<int, short> uses = session.player.bag_data_.items_use_count_;
            short used;
            uses.TryGetValue(itemID, out used);
            uses[itemID] = (short)(used + count);
            SendRpc(link, "ItemOperationRsp", (short)RESULT_OK, itemID, count);
        }

        /// <summary>
        /// The day's reset (no timer of its own: its caller says when): clears the kept item use
        /// counts of every role in a scene and tells its client with PlayerUpdateDailyRsp.
        /// </summary>
        public void UpdateDaily()
        {
            lock (stateLock)
            {
                foreach (Session session in sessions.Values)
                {
                    if (session.player != null)
                    {
                        session.player.bag_data_.items_use_count_.Clear();
                        if (session.link != null)
                        {
                            SendRpc(session.link, "PlayerUpdateDailyRsp");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the order in the reply RequestOrderRsp reads (order id, item id, fee, player
        /// id, discount, result code) and credits nothing: the client then pays through its SDK,
        /// which answers unpaid, or without one calls Recharge, which is refused.
        /// </summary>
        private void OnRequestOrder(Link link, Session session, object[] parameters)
        {
            short amount = parameters.Length > 0 ? Convert.ToInt16(parameters[0]) : (short)0;
            int playerID = session.player == null ? 0 : (int)session.player.id_;
            Log("order " + (++lastOrderID) + " made for " + amount + " gold, unpaid");
            SendRpc(link, "RequestOrderRsp", lastOrderID, amount, (int)amount, playerID, (short)100, (short)RESULT_OK);
        }

        private void RefusePurchase(Link link, Session session, object[] parameters)
        {
            Log("purchase refused: nothing credits gold");
        }
    }
}
