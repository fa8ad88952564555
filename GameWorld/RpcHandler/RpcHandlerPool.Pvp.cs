/*
 * Handles offline PvP replies: extra challenge counts, failure to enter a challenge, rank changes
 * and the start of a challenge scene. Count and rank updates write straight into
 * FullPlayerData.offline_pvp_. The count update also raises OfflinePvpEenterCountDirty on
 * LocalPlayerDataMgr so that readers of that flag see the change. The scene reply passes the
 * target id and rank to the current OfflinePvPScene.
 */
using System;
using GameObj.Configs;
using UserInterface;
using GameObj;
using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface.Data;
using GameWorld.Scene;

//-----------------------------------------------------------------------------
namespace GameWorld.RpcHandler
{
    //-----------------------------------------------------------------------------
    internal partial class RpcHandlerPool
    {

        /// <summary>
        /// Adds the four offline PvP handlers to the pool.
        /// </summary>
        public static void InitPvpRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(OfflinePvpPlayerEnterScene)));
            pool.Add(new EventCallType(new SharedEventExecute(PlayerChangeRankRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(PlayerEnterOfflinePvpFaildRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(OnAddOfflinePvpEenterCountRsp)));
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 添加挑战次数
        /// </summary>
        public static void OnAddOfflinePvpEenterCountRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            //开始转换参数
            Int16 addCount = Convert.ToInt16(parameters[0]);
            // The reply carries an amount to add, not a new total: a stored count of 3 plus an
            // addCount of 2 gives 5.
            World.Instance.RealLocalPlayer.FullPlayerData.offline_pvp_.enter_count_ += addCount;
            DataProvider.LocalPlayerDataMgr.OfflinePvpEenterCountDirty = true;
        }//end func
        //--------------------------------------------------------------------
        /// <summary>
        /// 进入OFFLINE
        /// </summary>
        public static void PlayerEnterOfflinePvpFaildRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Success is silent; named failures get their own tips, and any other code is shown as
            // its number.
            switch (retCode)
            {
                case (int)ErrorNoDefs.eEN_NoError:
                    break;
                case (int)ErrorNoDefs.eEN_PlayerIsBeAttack:
                    FlyTipsWindow.PushFlyTips("目标玩家正在被打!");
                    break;
                case (int)ErrorNoDefs.eEN_PlayerAttack:
                    FlyTipsWindow.PushFlyTips("你正在被打!");
                    break;

                //-----------------------
                case (int)ErrorNoDefs.eEN_ActivityRankendError:
                    //正在结算排名
                    FlyTipsWindow.PushFlyTips("正在处于排名结算时段，无法挑战!");
                    break;
                //-----------------------
                default:
                    FlyTipsWindow.PushFlyTips(retCode.ToString());
                    break;
            }
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// OFFLINE改变排名
        /// </summary>
        public static void PlayerChangeRankRsp(EventParams runParams, params object[] parameters)
        {
            // The single entry carries the new rank, which replaces the stored one.
            if (parameters.Length < 1)
            {
                return;
            }
            //开始转换参数
            Int32 rank = Convert.ToInt32(parameters[0]);
            //-----------------------------------------
            World.Instance.RealLocalPlayer.FullPlayerData.offline_pvp_.rank_ = rank;
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// OFFLINE玩家进入场景
        /// </summary>
        public static void OfflinePvpPlayerEnterScene(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            //开始转换参数
            Int64 targetId = Convert.ToInt64(parameters[0]);
            Int32 rank = Convert.ToInt32(parameters[1]);
            //-----------------------------------------
            OfflinePvPScene offScene = (OfflinePvPScene)World.Instance.GameScene;
            // The cast above is direct, so the current GameScene must be an OfflinePvPScene when
            // this reply arrives, or it throws InvalidCastException.
            offScene.InitOfflinePvP(targetId, rank);
        }
        //--------------------------------------------------------------------
    }
}
