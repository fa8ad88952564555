/*
 * Runs the client functions the server calls by name. Init fills the pool from each RpcHandlerPool
 * group, then registers OnRpcCall for MsgSceneRpcCallGC. Each message's function name goes through
 * Get, its parameters are decoded, and the handler runs on one shared EventParams whose self is
 * the real local player.
 */
using System;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon.Net;
using GameCommon.Pool;
using GameCommon.Serialize;
using GameData.NetMsgDef;
using GameObj.Configs;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameWorld.RpcHandler
{
    /// <summary>
    /// RPC管理: the server calls the client's functions by name. Each RpcHandlerPool group adds its
    /// handlers here; a MsgSceneRpcCallGC runs the one its function name names with the parameters
    /// it carries, for the local player.
    /// </summary>
    internal class RpcManager : IEventPoolMgr
    {
        private static RpcManager instance;

        public static RpcManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RpcManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Keyed by the hash of the method name, not the name itself; Get hashes the name it is
        /// given the same way so the two match.
        /// </summary>
        private Map<int, EventCallType> funcsMap = new Map<int, EventCallType>();
        private EventParams runParams = new EventParams();

        public void Add(EventCallType func)
        {
            funcsMap[func.Method.Name.GetHashCode()] = func;
        }

        public EventCallType Get(string funcName)
        {
            EventCallType func = null;
            // An unregistered name leaves func null, which OnRpcCall logs as a warning and drops.
            funcsMap.TryGetValue(funcName.GetHashCode(), out func);
            return func;
        }

        public void Init()
        {
            RpcHandlerPool.InitActivityRpc(this);
            RpcHandlerPool.InitBagRpc(this);
            RpcHandlerPool.InitBusinessRpc(this);
            RpcHandlerPool.InitCommodityRpc(this);
            RpcHandlerPool.InitEmailRpc(this);
            RpcHandlerPool.InitEquipGrowRpc(this);
            RpcHandlerPool.InitHegemonyRpc(this);
            RpcHandlerPool.InitMiscRpc(this);
            RpcHandlerPool.InitPlayerMatureRpc(this);
            RpcHandlerPool.InitPvpRpc(this);
            RpcHandlerPool.InitSceneRpc(this);
            RpcHandlerPool.InitServantRpc(this);
            RpcHandlerPool.InitShopRpc(this);
            RpcHandlerPool.InitSkillRpc(this);
            RpcHandlerPool.InitTaskRpc(this);
            // Registered last, so every group's handlers are in the map before any call can be
            // dispatched.
            NetManager.Instance.RegMsgHandler(MsgSceneRpcCallGC.opCode, new NetServer.OnMessageHandler(OnRpcCall));
        }

        private void OnRpcCall(UInt64 linkID, TMemoryBufferEx packetBuff)
        {
            MsgSceneRpcCallGC msg = MsgPool.Instance.Get<MsgSceneRpcCallGC>(MsgSceneRpcCallGC.opCode);
            if (!MsgHeader.GetMsg(packetBuff, ref msg))
            {
                return;
            }
            EventCallType func = Get(msg.body_.func_name_);
            if (func == null)
            {
                DebugHelper.LogWarning("No RPC handler: " + msg.body_.func_name_);
                return;
            }
            // The parameter data is read through a Thrift binary protocol into the object array
            // the handler receives.
            object[] parameters = VarParam.ReadArray(new TBinaryProtocol(msg.body_.parameters_data_));
            // runParams is shared by every call; clearing it first keeps fields set by an earlier
            // handler from reaching this one.
            runParams.Reset();
            runParams.self = World.Instance.RealLocalPlayer;
            func.Execute(runParams, parameters);
            // Cleared again so the shared object holds no creature reference between calls.
            runParams.Reset();
        }
    }
}
