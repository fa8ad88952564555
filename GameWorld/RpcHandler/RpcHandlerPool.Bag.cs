/*
 * Handles bag replies. ItemOperationRsp keeps a running per-item use count in the local player's
 * bag data, which PlayerUpdateDailyRsp later clears in full. ChangeEquipRsp closes the backpack
 * window after a successful equipment change, and both show a floating tip on failure. InitBagRpc
 * adds four handlers to the pool in the same way as the other Init methods of RpcHandlerPool.
 */
using System;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Windows;
using UserInterface.Data;
using GameObj;
using UserInterface.Events;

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
        public static void InitBagRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(ItemOperationRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(ChangeEquipRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(AddEquipRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(AddTalentRsp)));
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 添加装备返回
        /// </summary>
        public static void AddEquipRsp(EventParams runParams, params object[] parameters)
        {

        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 添加天赋
        /// </summary>
        public static void AddTalentRsp(EventParams runParams, params object[] parameters)
        {

        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 格子操作返回
        /// </summary>
        public static void DeleteItemRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {   
                return;
            }
        }//end func

        /// <summary>
        /// 物品操作返回
        /// </summary>        
        public static void ItemOperationRsp(EventParams runParams, params object[] parameters)
        {
            // Three entries are needed: return code, item id and use count.
            if (parameters.Length < 3)
            {
                return;
            }

            Int16 retCode   = Convert.ToInt16(parameters[0]);
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                // Id and count are converted only on success, so a failed reply is not affected by
                // its later entries.
                Int32 itemId    = Convert.ToInt32(parameters[1]);
                Int32 count   = Convert.ToInt32(parameters[2]);
                // Counts accumulate per item id: an item already at 3 that is used twice more
                // becomes 5, and an item not yet in the collection is added with the reported
                // count.
                if (World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_.ContainsKey(itemId))
                {
                    // The count is narrowed to Int16 before it is added to the stored Int16 value.
                    World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_[itemId] += (Int16)count;
                }
                else
                {
                    World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_.Add(itemId, (Int16)count);
                }
            }
            else
            {
                // Every failure shows one generic tip whatever the code, and the use count is left
                // unchanged.
                FlyTipsWindow.PushFlyTips("物品使用失败");
            }
        }//end func


        /// <summary>
        /// 出战服务器返回
        /// </summary>
        public static void ChangeEquipRsp(EventParams runParams, params object[] parameters) 
        {
            // The return code is entry 1 here, not entry 0; entry 0 is not read.
            if (parameters.Length < 2)
            {   
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[1]);
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                // Success closes BackPackWindow; failure keeps it open and shows a tip with no
                // code appended.
                UIManager.Hide<BackPackWindow>();
            }
            else
            {
                FlyTipsWindow.PushFlyTips("更换装备失败:");
            }
        }//end func
    }
}
