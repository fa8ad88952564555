/*
 * Handles the accumulated-recharge reward reply: RequestAccumRechargeRewardRsp needs at least two
 * entries and converts a return code from entry 0 and a class id from entry 1. InitBusinessRpc
 * adds that one handler to the pool.
 */
using System;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Data;
using GameObj.Configs;
using GameObj;

//-----------------------------------------------------------------------------
namespace GameWorld.RpcHandler
{
    //-----------------------------------------------------------------------------
    internal partial class RpcHandlerPool
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// 初始化rpc
        /// </summary>
        public static void InitBusinessRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(RequestAccumRechargeRewardRsp)));
        }

        /// <summary>
        /// 福利系统协议
        /// </summary>
        public static void RequestAccumRechargeRewardRsp(EventParams runParams, params object[] parameters)
        {
            // Both conversions below throw OverflowException on values outside Int16 and Int32, so
            // this length check guards only against short replies.
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int16 retCode   = Convert.ToInt16(parameters[0]);
            Int32 classId   = Convert.ToInt32(parameters[1]);

        }
    }
}
