using System;
using CoreSystem.Basis;
using GameCommon.Net;
using GameCommon.Pool;
using GameData.NetMsgDef;
using GameObj;
using GameWorld.Scene;
using Thrift.Transport;
using UserInterface.Basis;
using UserInterface.Windows;

namespace GameWorld.NetMsgHandler
{
    /// <summary>
    /// The scene's messages from the server; the operations of other players' creatures reach the
    /// current scene through OperationEvent.
    /// </summary>
    public static class SceneMsgHandler
    {
        public static event Param1Handler<SceneOperation> OperationEvent;

        public static void Init()
        {
            NetManager.Instance.RegMsgHandler(MsgSceneMissionRewardGC.opCode, new NetServer.OnMessageHandler(OnMissionReward));
            NetManager.Instance.RegMsgHandler(MsgPlayerEnterAoi.opCode, new NetServer.OnMessageHandler(OnPlayerEnterAoi));
            NetManager.Instance.RegMsgHandler(MsgScenePlayerMatchInstanceSuccessGC.opCode, new NetServer.OnMessageHandler(OnMatchInstanceSuccess));
            NetManager.Instance.RegMsgHandler(MsgScenePvpOverGC.opCode, new NetServer.OnMessageHandler(OnPvpOver));
        }

        /// <summary>
        /// Another player comes into the scene: an OtherPlayer with its fighting servants, which the
        /// scene creates beside it.
        /// </summary>
        private static void OnPlayerEnterAoi(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgPlayerEnterAoi msg = MsgPool.Instance.Get<MsgPlayerEnterAoi>(MsgPlayerEnterAoi.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            if (World.Instance.GameScene != null)
            {
                PlayerEnterAoi body = new PlayerEnterAoi(msg.body_);
                OtherPlayer player = new OtherPlayer(body.player_info_);
                player.FightServantItems = body.fight_servants_;
                World.Instance.GameScene.AddPreparingOjbect(player);
            }
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
        }

        /// <summary>
        /// The bet arena's opponent is found: the battle pop-up compares the two sides' points.
        /// </summary>
        private static void OnMatchInstanceSuccess(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgScenePlayerMatchInstanceSuccessGC msg = MsgPool.Instance.Get<MsgScenePlayerMatchInstanceSuccessGC>(MsgScenePlayerMatchInstanceSuccessGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            UIManager.Show<PvpPopUpBattleWindow>(msg.body_.self_battle_point_, msg.body_.other_battle_point_);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
        }

        /// <summary>
        /// The PvP fight is over: the PvP scene shows the winner and each side's points.
        /// </summary>
        private static void OnPvpOver(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgScenePvpOverGC msg = MsgPool.Instance.Get<MsgScenePvpOverGC>(MsgScenePvpOverGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            PvpScene scene = World.Instance.GameScene as PvpScene;
            if (scene != null)
                scene.OnPvpOver(msg.body_.winner_id_, new ScenePvpOver(msg.body_).rewards_);
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
        }

        /// <summary>
        /// The end of a mission (passed or not, its rewards): the current scene shows it.
        /// </summary>
        private static void OnMissionReward(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgSceneMissionRewardGC msg = MsgPool.Instance.Get<MsgSceneMissionRewardGC>(MsgSceneMissionRewardGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            if (World.Instance.GameScene != null)
                World.Instance.GameScene.OnMissionReward(new SceneMissionReward(msg.body_));
            MsgPool.Instance.Free(msg.GetOpCode(), msg);
        }
    }
}
