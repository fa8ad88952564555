using System;
using CoreSystem.Assistant;
using GameCommon.Net;
using GameCommon.Pool;
using GameData.NetMsgDef;
using GameObj;
using Thrift.Transport;
using UnityEngine;
using UserInterface.Data;
using UserInterface.Windows;

namespace GameWorld.NetMsgHandler
{
    /// <summary>
    /// 登录流程: the replies on the way from the version check to the town. A checked version logs
    /// in with the account of the settings; an account with no role creates one; then the role
    /// enters its scene, which World builds with the FullPlayerInfo the server sent.
    /// </summary>
    internal static class LoginMsgHandler
    {
        public static void Init()
        {
            NetManager.Instance.RegMsgHandler(MsgVersionCheckRespone.opCode, new NetServer.OnMessageHandler(OnVersionCheck));
            NetManager.Instance.RegMsgHandler(MsgLoginRespone.opCode, new NetServer.OnMessageHandler(OnLogin));
            NetManager.Instance.RegMsgHandler(MsgGenRandNameResponeGC.opCode, new NetServer.OnMessageHandler(OnGenRandName));
            NetManager.Instance.RegMsgHandler(MsgLoginCreatePlayerResponeGC.opCode, new NetServer.OnMessageHandler(OnCreatePlayer));
            NetManager.Instance.RegMsgHandler(MsgScenePlayerEnterSceneRespone.opCode, new NetServer.OnMessageHandler(OnEnterScene));
        }

        private static long accountID = 0;

        private static void OnVersionCheck(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgVersionCheckRespone msg = MsgPool.Instance.Get<MsgVersionCheckRespone>(MsgVersionCheckRespone.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            if (msg.body_.result_ != 0)
            {
                FlyTipsWindow.ShowErrorMessage(msg.body_.result_);
                return;
            }
            GameServer.Instance.Login(World.AccountName, World.Password);
        }

        /// <summary>
        /// A refused login stops the wait and shows the server's error message; an account with no
        /// role asks for a name to create one with, else its last role enters the game.
        /// </summary>
        private static void OnLogin(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgLoginRespone msg = MsgPool.Instance.Get<MsgLoginRespone>(MsgLoginRespone.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            if (msg.body_.result_ != 0)
            {
                DebugHelper.Log("Login refused: " + msg.body_.result_);
                World.Instance.CurrentScene.ShowWaitRspPanel(false);
                FlyTipsWindow.ShowErrorMessage(msg.body_.result_);
                return;
            }
            accountID = msg.body_.account_id_;
            // The device time of the login: the UI counts the server's time on from it.
            DataProvider.EnvDataMgr.LocalLoginTime = Time.realtimeSinceStartup;
            GameServer.Instance.SetSessionInfo(accountID);
            if (msg.body_.players_.Count == 0)
            {
                GameServer.Instance.SendGenRandName(accountID);
                return;
            }
            long playerID = msg.body_.last_used_player_id_;
            if (playerID == 0)
            {
                playerID = msg.body_.players_[0].id_;
            }
            GameServer.Instance.EnterScene(accountID, 1, playerID);
        }

        private static void OnGenRandName(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgGenRandNameResponeGC msg = MsgPool.Instance.Get<MsgGenRandNameResponeGC>(MsgGenRandNameResponeGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            GameServer.Instance.SendCreateRole(accountID, World.RoleJob, msg.body_.name_);
        }

        private static void OnCreatePlayer(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgLoginCreatePlayerResponeGC msg = MsgPool.Instance.Get<MsgLoginCreatePlayerResponeGC>(MsgLoginCreatePlayerResponeGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            if (msg.body_.result_ != 0)
            {
                FlyTipsWindow.ShowErrorMessage(msg.body_.result_);
                return;
            }
            GameServer.Instance.EnterScene(accountID, 1, msg.body_.player_.id_);
        }

        /// <summary>
        /// The role is in: its full data becomes the local player, who goes to the scene sent.
        /// </summary>
        private static void OnEnterScene(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgScenePlayerEnterSceneRespone msg = MsgPool.Instance.Get<MsgScenePlayerEnterSceneRespone>(MsgScenePlayerEnterSceneRespone.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            if (msg.body_.result_ != 0)
            {
                FlyTipsWindow.ShowErrorMessage(msg.body_.result_);
                return;
            }
            // A role already in the world (moved by the server into a room and back) stays the
            // same local player, with what it holds on the client.
            LocalPlayer player = World.Instance.RealLocalPlayer;
            if (player == null || player.PlayerData.id_ != msg.body_.player_info_.id_)
                World.Instance.RealLocalPlayer = new LocalPlayer(new FullPlayerInfo(msg.body_.player_info_));
            World.Instance.ChangeScene(msg.body_.scene_id_, 1);
        }
    }
}
