/*
 * Manages the client's link to the game server: it opens links through NetManager, receives their
 * lifecycle callbacks as IServerListenner, and sends request messages. It tracks two links. server
 * is the active link, and connectingServer is the one being opened. A new link either becomes
 * server at once and sends a version check (on a first connect, or when the link is not reusable),
 * or it asks to resume the old session and is promoted when the reuse succeeds. Connect starts a
 * timeout that only Update checks. Failures, timeouts and drops all end in EnsureConnect, which
 * asks the current scene to offer a reconnect.
 */
using System;
using System.Collections.Generic;
using Thrift.Transport;
using Thrift.Protocol;
using CoreSystem.Assistant;
using GameCommon.Log;
using GameCommon.Net;
using GameCommon.Timer;
using GameCommon.Pool;
using GameCommon.Serialize;
using GameData;
using GameData.NetMsgDef;
using GameObj;
using GameWorld.Scene;
using UserInterface.Windows;

namespace GameWorld
{
    public class GameServer : IServerListenner
    {

        /// <summary>
        /// Shared by every SendRpcCall: the call parameters are serialized into this 16384-byte
        /// buffer, which is reset before each call.
        /// </summary>
        static TMemoryBufferEx rpcSerBuffer = new TMemoryBufferEx(1024 * 16);
        /// <summary>
        /// Created on the first SendRpcCall, wrapping rpcSerBuffer.
        /// </summary>
        static TBinaryProtocol rpcSerProtocol = null;
        public static GameServer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameServer();
                }
                return instance;
            }
        }
        static GameServer instance;
        string ip;
        ushort port;
        /// <summary>
        /// The established link, and the only one Send writes to; null before the first connect and
        /// after Close.
        /// </summary>
        NetServer server;

        /// <summary>
        /// Zero means no session: OnConnected then treats a new link as a first connect, and LogOut
        /// sends nothing.
        /// </summary>
        long accountID = 0;
        int platformID = 0;
        /// <summary>
        /// Set only after a Login message was sent; ReLogin replays these.
        /// </summary>
        string accountName = "";
        string password = "";

        /// <summary>
        /// Raised by each Connect; cleared by ResetSessionData and by a successful session reuse.
        /// </summary>
        private int connectTryCount = 0;

        /// <summary>
        /// The link still being opened; it is promoted to server or dropped in the callbacks below.
        /// </summary>
        private NetServer connectingServer = null;

        /// <summary>
        /// Nonzero while a deferred reconnect prompt is scheduled; IsConnecting counts this as
        /// connecting, so Connect and EnsureConnect do nothing until it fires or ClearTimers
        /// removes it.
        /// </summary>
        private ulong requestReconnectTimerID = 0;


        /// <summary>
        /// Absolute Environment.TickCount deadline for the pending connect, read while
        /// connectTimeOutPending is set; Update polls it.
        /// </summary>
        private int connectTimeOutTimeTick = -1;
        /// <summary>
        /// Whether a connect is being timed.
        /// </summary>
        private bool connectTimeOutPending = false;
        /// <summary>
        /// Milliseconds a connect may take before OnConnectTimeOut runs.
        /// </summary>
        private int connectTimeOutDelay = 6*1000;

        public GameServer()
        {
        }

        /// <summary>
        /// With accountID set, a later reconnect on a reusable link resumes this session instead of
        /// starting over with a version check.
        /// </summary>
        public void SetSessionInfo(long accountID)
        {
            ClearTimers();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            this.accountID = accountID;
        }

        /// <summary>
        /// LogOut must run before Disconnect and before ResetSessionData, since it needs a
        /// connected server and reads accountID, which ResetSessionData zeroes.
        /// </summary>
        public void Close()
        {
            ClearTimers();
            if (connectingServer != null)
            {
                connectingServer.ForceDisconnect();
            }
            connectingServer = null;
            if (server != null && server.IsConnected())
            {
                LogOut();
                server.Disconnect();
            }
            ResetSessionData();
            server = null;
        }

        public void ResetSessionData()
        {
            this.connectTryCount = 0;
            this.accountID = 0;
        }

        #region IServerListenner Members

        public void OnConnected(ulong linkID, bool isOk)
        {
            // A result for any link other than the one being opened is stale; that link is closed
            // and ignored.
            if (!IsServerLink(linkID, connectingServer))
            {
                NetManager.Instance.Disconnect(linkID);
                return;
            }
            // Taken before any state changes: it is a first connect when there is no session or no
            // previous link to resume.
            bool isFirstConnect = this.accountID == 0 || server == null;
            ClearTimers();
            if (isOk)
            {
                if (isFirstConnect || !connectingServer.Reusable)
                {
                    server = connectingServer;
                    this.connectingServer = null;
                    CheckVersion();
                    return;
                }
                else
                {
                    // Reuse asks to resume the old session. The answer comes back through
                    // OnReuseSessionSuccess or OnReuseSessionFailed, so connectingServer stays set
                    // and IsConnecting stays true until then.
                    if (connectingServer.Reuse(server))
                    {
                        //wait for result
                        return;
                    }
                    else
                    {
                        DebugHelper.LogError("重用连接失败");
                    }
                }
            }
            // Reached when the connect failed or the reuse request could not be made: the new link
            // is dropped and the scene is asked to offer a reconnect.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            this.connectingServer = null;
            EnsureConnect("WaitWin_Connecting_Message");
        }

        /// <summary>
        /// Stops Update's timeout check and deletes any scheduled reconnect prompt, so afterwards
        /// IsConnecting depends only on connectingServer.
        /// </summary>
        void ClearTimers()
        {
            this.connectTimeOutPending = false;
            if (requestReconnectTimerID != 0)
            {
                TimerManager.Instance.DeleteTimer(requestReconnectTimerID);
            }
            this.requestReconnectTimerID = 0;
        }

        /// <summary>
        /// Reuses the address from the last Connect.
        /// </summary>
        public void ReConnect()
        {
            this.Connect(this.ip, this.port);
        }

        /// <summary>
        /// When compareServer is null the active link is compared instead, and with no link at all
        /// the result is false.
        /// </summary>
        public bool IsServerLink(ulong linkID, NetServer compareServer)
        {
            if (compareServer == null)
            {
                compareServer = server;
            }
            return compareServer != null && compareServer.LinkID == linkID;
        }

        /// <summary>
        /// The dropped link may be the active one, the one being opened, or an outdated one; only
        /// the first two lead to a reconnect prompt.
        /// </summary>
        public void OnDisconnected(ulong linkID)
        {
            if (IsServerLink(linkID, server))
            {
                if (World.Instance.CurrentScene is MissionScene)
                {
                    // In a mission the connection tips are switched on here, and
                    // OnReuseSessionSuccess switches them off again.
                    FlyTipsWindow.ActiveConnectTips(true);
                }
                this.ClearTimers();
                World.Instance.CurrentScene.ShowWaitRspPanel(false);
                
                this.EnsureConnect("WaitWin_Disconnected");
            }
            else if (IsServerLink(linkID, connectingServer))
            {
                FlyTipsWindow.PushFlyTips("准备中的连接断开.");
                this.ClearTimers();
                World.Instance.CurrentScene.ShowWaitRspPanel(false);
                connectingServer.Disconnect();
                this.connectingServer = null;
                this.EnsureConnect("WaitWin_Disconnected");
            }
            else
            {
                // The link belongs to neither field, so it is only closed and logged.
                NetManager.Instance.Disconnect(linkID);
                DebugHelper.LogWarning("过时的连接断开:OnDisconnected:" + linkID);
            }
        }

        public void EnsureConnect()
        {
            this.EnsureConnect(null);
        }

        /// <summary>
        /// Does nothing while connected, while a link is being opened, or while a prompt is already
        /// scheduled.
        /// </summary>
        public void EnsureConnect(string message)
        {
            if (IsConnected() || IsConnecting())
            {
                return;
            }
            if (message == null)
            {
                message = "WaitWin_Disconnected";
            }
            
            // While the connect timeout is still running, the prompt is delayed by a timer and the
            // wait panel stays up. The timer ID makes IsConnecting true until the timer fires.
            if (connectTimeOutPending)
            {
                World.Instance.CurrentScene.ShowWaitRspPanel(true);
                int remain = this.connectTimeOutTimeTick - Environment.TickCount;
                requestReconnectTimerID = TimerManager.Instance.AddTimer(connectTimeOutDelay - remain, parameters =>
                {
                    requestReconnectTimerID = 0;
                    World.Instance.CurrentScene.ShowWaitRspPanel(false);
                    World.Instance.CurrentScene.RequestReconnect(message);
                });
            }
            else
            {
                World.Instance.CurrentScene.RequestReconnect(message);
            }
        }

        public void OnReuseSessionSuccess(ulong linkID, ulong otherSessionKey)
        {
            // A result for a session other than the active link's is ignored.
            if(otherSessionKey != this.server.SessionKey)
            {
                return;
            }
            ClearTimers();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            if (World.Instance.CurrentScene is MissionScene)
            {
                FlyTipsWindow.ActiveConnectTips(false);
            }
            else
            {
                FlyTipsWindow.PushFlyTips("重新连接到服务器成功.");
            }

            LogManager.Instance.LogInfo("重新连接到服务器成功");
            // The resumed link replaces the old one, and the try count starts over.
            server = connectingServer;
            connectingServer = null;
            connectTryCount = 0;
        }

        /// <summary>
        /// The session is dropped (accountID becomes zero), but the new link still becomes server,
        /// so the next connect counts as a first connect; the scene decides how to log in again.
        /// </summary>
        public void OnReuseSessionFailed(ulong linkID, ulong otherSessionKey)
        {
            ClearTimers();
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            FlyTipsWindow.PushFlyTips("连接重用时间超过服务器允许范围,准备重新登录.");
            ResetSessionData();
            server = connectingServer;
            connectingServer = null;
            World.Instance.CurrentScene.OnReuseSessionFailed();
        }

        public void OnDestory(ulong linkID)
        {
            DebugHelper.Log("连接已销毁." + linkID);
            // If the active link is destroyed, the session is cleared but the server reference is
            // kept; IsConnected then depends on that link's state.
            if (IsServerLink(linkID, server))
            {
                ResetSessionData();
            }
            else if (IsServerLink(linkID, connectingServer))
            {
                connectingServer = null;
            }
        }
        public void OnSendRequest(NetServer thisServer)
        {

        }
        #endregion

        /// <summary>
        /// The deadline is set before ConnectEx, so the timeout also covers a null result. For
        /// example, with TickCount at 10000 the deadline is 16000, and from then on Update ends the
        /// attempt through OnConnectTimeOut.
        /// </summary>
        internal void Connect(string ip, ushort port)
        {
            if (IsConnected() || IsConnecting())
            {
                return;
            }
            this.connectTimeOutTimeTick = Environment.TickCount + this.connectTimeOutDelay;
            this.connectTimeOutPending = true;
            World.Instance.CurrentScene.ShowWaitRspPanel(true, 0.5f, "WaitWin_Connecting_Msg");
            this.ip = ip;
            this.port = port;
            connectTryCount++;
            DebugHelper.Log("准备连接到游戏服务器(" + ip + ":" + port + ").");
            // This manager is registered as the listener, so this link's results arrive in
            // OnConnected, OnDisconnected and the other callbacks.
            connectingServer = NetManager.Instance.ConnectEx(ip, port, this, true, true);
            if (connectingServer == null)
            {
                DebugHelper.Log("连接到游戏服务器失败(" + ip + ":" + port + ").");
            }
        }

        internal bool IsConnecting()
        {
            return connectingServer != null ||
                requestReconnectTimerID != 0;
        }

        internal bool IsConnected()
        {
            return server != null && server.IsConnected();
        }

        /// <summary>
        /// Runs once from Update when the deadline passes. If the link is already connected,
        /// OnConnected handles it and nothing else happens. Otherwise the link is dropped and a
        /// reconnect is offered.
        /// </summary>
        private void OnConnectTimeOut()
        {
            this.connectTimeOutPending = false;

            if (connectingServer != null && connectingServer.IsConnected())
            {
                return;
            }

            DebugHelper.LogWarning("创建连接超时.");

            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            if (connectingServer != null)
            {
                connectingServer.ForceDisconnect();
            }
            connectingServer = null;
            ClearTimers();
            EnsureConnect("WaitWin_Connecting_Message");
        }

        public void Update()
        {
            // The deadline is compared by tick difference, so it holds across the wrap of
            // Environment.TickCount after about 24.9 days of uptime.
            if (!connectTimeOutPending)
            {
                return;
            }
            // For example, with a deadline of 16000 and TickCount at 16001 the difference is 1 and
            // the timeout fires; at 16000 exactly it does not fire yet.
            if (unchecked(Environment.TickCount - this.connectTimeOutTimeTick) > 0)
            {
                this.OnConnectTimeOut();
            }
        }

        /// <summary>
        /// Returns false with no link. Otherwise EnsureConnect runs first, which may start a
        /// reconnect prompt if the link is down, and the message is then sent whatever the link
        /// state.
        /// </summary>
        internal bool Send<T>(T msg) where T : MsgHeader
        {
            if (server != null)
            {
                EnsureConnect();
                return server.Send<T>(msg);
            }
            return false;
        }

        public bool CheckVersion()
        {
            // Every request below follows the same pattern: take a pooled message by opcode, fill
            // its body, send it, then give it back to the pool whether or not the send succeeded.
            MsgVersionCheckRequest msg = MsgPool.Instance.Get<MsgVersionCheckRequest>(MsgVersionCheckRequest.opCode);
            msg.body_.version_ = msg_base_defConstants.MESSAGE_VERSION_CG;
            DebugHelper.Log("CheckVersion");
            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public void SetNeedKeepAlive(bool flag)
        {
            // A static flag, so it applies to every NetServer, not just this manager's links.
            NetServer.NeedKeepAlive = flag;
        }

        public bool Login(string accountName, string password)
        {
            return this.Login(accountName, password, false);
        }

        public bool Login(string accountName, string password , bool isRelogin)
        {
            MsgLoginRequest msg = MsgPool.Instance.Get<MsgLoginRequest>(MsgLoginRequest.opCode);
            msg.body_.platform_id_ = AccountServer.Instance.platform_id_;
            msg.body_.account_name_ = accountName;
            msg.body_.account_password_ = password;
            msg.body_.device_model_ = CoreSystem.App.AppInstance.deviceInfo.deviceModel;
            msg.body_.device_id_ = CoreSystem.App.AppInstance.deviceInfo.deviceUniqueIdentifier;
            // The default package name is used only when no SDK proxy is present; otherwise the
            // proxy's package is sent.
            string bundleName = "com.example.game.client";
            if (CoreSystem.App.AppInstance.sdkProxy != null)
            {
                bundleName = CoreSystem.App.AppInstance.sdkProxy.GetPackage();
            }
            msg.body_.bundle_name_ = bundleName;
            msg.body_.is_relogin_ = isRelogin;

            DebugHelper.Log("Login");
            bool result = Send(msg);
            // Credentials are kept only if the message went out, so ReLogin replays the last login
            // that was actually sent.
            if (result)
            {
                platformID = AccountServer.Instance.platform_id_;
                this.accountName = accountName;
                this.password = password;
            }
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool LogOut()
        {
            // With no session there is nobody to log out, so nothing is sent.
            if (accountID == 0)
            {
                return false;
            }
            MsgLogoutRequest msg = MsgPool.Instance.Get<MsgLogoutRequest>(MsgLogoutRequest.opCode);
            msg.body_.account_id_ = accountID;

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool EnterScene(long accountID, short lineNo ,long playerID)
        {
            MsgScenePlayerEnterSceneRequest msg = MsgPool.Instance.Get<MsgScenePlayerEnterSceneRequest>(MsgScenePlayerEnterSceneRequest.opCode);
            msg.body_.account_id_ = accountID;
            msg.body_.line_no_ = lineNo;
            msg.body_.player_id_ = playerID;

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool BackToRoleSelect(int sceneID,long playerID)
        {
            MsgScenePlayerBackToRoleSelectRequest msg = MsgPool.Instance.Get<MsgScenePlayerBackToRoleSelectRequest>(MsgScenePlayerBackToRoleSelectRequest.opCode);
            msg.body_.scene_id_ = sceneID;
            msg.body_.player_id_ = playerID;
            // The wait panel is shown before sending and is not hidden here.
            World.Instance.CurrentScene.ShowWaitRspPanel(true);

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool SendSceneInitComplete(int sceneID, long playerID,long accountId)
        {
            MsgScenePlayerSceneInitComplete msg = MsgPool.Instance.Get<MsgScenePlayerSceneInitComplete>(MsgScenePlayerSceneInitComplete.opCode);
            msg.body_.scene_id_ = sceneID;
            msg.body_.player_id_ = playerID;
            msg.body_.account_id_ = accountId;

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);

            return result;

        }

        public bool SendRpcCall(string funcName, params object[] parameters)
        {
            if (rpcSerProtocol == null)
            {
                rpcSerProtocol = new TBinaryProtocol(rpcSerBuffer);
            }
            // Needs a local player, since the scene and player IDs come from its data.
            LocalPlayer player = World.Instance.RealLocalPlayer;
            MsgSceneRpcCallCG msg = MsgPool.Instance.Get<MsgSceneRpcCallCG>(MsgSceneRpcCallCG.opCode);
            msg.body_.scene_id_ = player.PlayerData.scene_id_;
            msg.body_.player_id_ = player.PlayerData.id_;
            msg.body_.func_name_ = funcName;
            // The buffer is cleared before writing so that bytes from the previous call are not
            // sent again.
            rpcSerBuffer.Reset();
            VarParam.WriteArray(parameters, rpcSerProtocol);
            // The message's parameter data is filled from the serialized buffer.
            msg.body_.parameters_data_.Reset(rpcSerBuffer);
            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool SendCreateRole(long accountID, byte jobID, string roleName)
        {
            MsgLoginCreatePlayerRequestCG msg = MsgPool.Instance.Get<MsgLoginCreatePlayerRequestCG>(MsgLoginCreatePlayerRequestCG.opCode);
            msg.body_.account_id_ = accountID;
            // The byte is cast to sbyte, so job IDs above 127 arrive negative; for example, 200
            // becomes -56.
            msg.body_.job_ = (sbyte)jobID;
            msg.body_.name_ = roleName;

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }
        public bool SendSelectFirstServant(long accountID,long playerID, short servantClassID)
        {
            MsgLoginSelectFirstServantRequestCG msg = MsgPool.Instance.Get<MsgLoginSelectFirstServantRequestCG>(MsgLoginSelectFirstServantRequestCG.opCode);
            msg.body_.account_id_ = accountID;
            msg.body_.player_id_ = playerID;
            msg.body_.class_id_ = servantClassID;

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;

        }


        public bool SendGenRandName(long accountID)
        {
            MsgGenRandNameRequestCG msg = MsgPool.Instance.Get<MsgGenRandNameRequestCG>(MsgGenRandNameRequestCG.opCode);
            msg.body_.account_id_= accountID;
            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool SendDeleteRole(long accountID, long playerID)
        {
            MsgLoginDeletePlayerRequestCG msg = MsgPool.Instance.Get<MsgLoginDeletePlayerRequestCG>(MsgLoginDeletePlayerRequestCG.opCode);
            msg.body_.account_id_ = accountID;
            msg.body_.player_id_ = playerID;

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool SendLevelUpTalent(TalentMark talent, List<TalentMark> talents)
        {
            MsgMiscTalentLevelUpInfo msg = MsgPool.Instance.Get<MsgMiscTalentLevelUpInfo>(MsgMiscTalentLevelUpInfo.opCode);
            LocalPlayer player = World.Instance.RealLocalPlayer;
            msg.body_.scene_id_ = player.PlayerData.scene_id_;
            msg.body_.player_id_ = player.PlayerData.id_;
            msg.body_.talent_ = talent;
            msg.body_.need_talents_ = talents;

            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        public bool LogFirstPassMission(short scene_no , int level, int total_fight_point ,int max_fight_point, short dead_count ,string memo_str)
        {
            MsgLogFirstPassMissionCG msg = MsgPool.Instance.Get<MsgLogFirstPassMissionCG>(MsgLogFirstPassMissionCG.opCode);
            LogFirstPassMissionInfo info = msg.body_;
            // Account and channel come from the last SetSessionInfo and the last sent Login, not
            // from the parameters.
            info.account_id_ = this.accountID;
            info.channel_id_ = this.platformID;
            info.scene_no_ = scene_no;
            info.level_ = level;
            info.total_fight_point_ = total_fight_point;
            info.max_fight_point_ = max_fight_point;
            info.dead_count_ = dead_count;
            info.memo_str_ = memo_str;
            bool result = Send(msg);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
            return result;
        }

        internal void ReLogin()
        {
            // Sends the credentials from the last successful Login send, with the relogin flag
            // set.
            this.Login(accountName, password, true);
        }

        internal void TestDisconnect()
        {
            // Drops the active link without Close's cleanup, so the session data and the server
            // reference stay in place.
            if (server != null)
            {
                server.ForceDisconnect();
            }
        }
    }
}
