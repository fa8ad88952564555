using System;
using CoreSystem.Basis;
using GameCommon.Net;
using GameCommon.Pool;
using GameData.NetMsgDef;
using Thrift.Transport;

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
