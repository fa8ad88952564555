/*
 * Handles player growth and resource notices: stat training, talent level-up, money and power or
 * energy changes, and the reply to a recharge order. Training writes the new per-stat count into
 * FullPlayerData. Change notices go to GetPromptPopUpWindow only when the current GameScene
 * accepts the change reason. The order reply computes the discounted fee. It then either starts an
 * SDK payment through CoreSystem.App.AppInstance.sdkProxy or, with no SDK, sends a Recharge call
 * to the server.
 */
using System;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj;
using UserInterface.Windows;
using UserInterface.Basis;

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
        public static void InitPlayerMatureRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(PlayerTrainRsp)));//玩家训练返回
            pool.Add(new EventCallType(new SharedEventExecute(TalentLevelUpRsp)));//玩家天赋升级返回
            pool.Add(new EventCallType(new SharedEventExecute(ChangeMoneyRsp)));//改变金钱通知
            pool.Add(new EventCallType(new SharedEventExecute(ChangePowerOrEnergyRsp)));//体力改变
            pool.Add(new EventCallType(new SharedEventExecute(RequestOrderRsp)));//充值服务器回应
            
        }

        public static void PlayerTrainRsp(EventParams runParams, params object[] parameters)
        {
            // Only entry 0 is checked here, but a successful reply also carries the stat type at
            // entry 1 and the new count at entry 2.
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode   = Convert.ToInt32(parameters[0]);

            // The code is read as Int32 and compared with the enum values cast to short, which
            // widen to int.
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    {
                        Int16 type      = Convert.ToInt16(parameters[1]);
                        Int16 reqCount  = Convert.ToInt16(parameters[2]);
                        // Stat types 0, 1 and 2 each store the count in their own field, replacing
                        // the old value rather than adding to it; any other type changes nothing.
                        switch (type)
                        {
                            case 0://atk
                                World.Instance.RealLocalPlayer.FullPlayerData.train_count_atk_ = reqCount;
                                
                                break;
                            case 1://def
                                World.Instance.RealLocalPlayer.FullPlayerData.train_count_def_ = reqCount;                                
                                break;
                            case 2://hp
                                World.Instance.RealLocalPlayer.FullPlayerData.train_count_hp_ = reqCount;
                                break;

                        }
                    }
                    break;

                case (short)ErrorNoDefs.eEN_PlayerTrainMaxCount:
                    {
                        FlyTipsWindow.PushFlyTips("没有足够训练点数!");
                    }
                    break;

                case (short)ErrorNoDefs.eEN_MoneyNotEnough:
                    {
                        FlyTipsWindow.PushFlyTips("钱不够！");
                    }
                    break;
                default:
                    {
                        // Unlisted failure codes show the numeric code.
                        FlyTipsWindow.PushFlyTips("训练失败：ErrorCode = " + retCode.ToString());
                    }
                    break;
            }
        }

        public static void TalentLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode = Convert.ToInt32(parameters[0]);
            // The window refresh runs before the switch, so it happens for success and failure
            // alike.
            UIManager.Refresh<UserInterface.Windows.TalentLevelUpWindow>();
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    {
                        FlyTipsWindow.PushFlyTips("天赋升级成功");
                    }
                    break;
                // A failed level-up roll has its own tip; any other failure shows the numeric
                // code.
                case (Int32)ErrorNoDefs.eEN_PlayerTalentLevelUpFail:
                    {
                        FlyTipsWindow.PushFlyTips("太糟糕了,升级失败,这...什么运气!");
                    }
                    break;
                default:
                    {
                        FlyTipsWindow.PushFlyTips("天赋升级失败：ErrorCode = " + retCode.ToString());
                    }
                    break;
            }
        }

        #region 改变通知
        /// <summary>
        /// 钱改变回复
        /// </summary>
        public static void ChangeMoneyRsp(EventParams runParams, params object[] parameters)
        {
            // Three entries: money type, signed change amount as Int64, and the change reason.
            if (parameters.Length < 3)
            {
                return;
            }
            sbyte moneyType = Convert.ToSByte(parameters[0]);
            Int64 changeVal = Convert.ToInt64(parameters[1]);
            sbyte reason    = Convert.ToSByte(parameters[2]);

            // No prompt is added when there is no GameScene or when CheckDataChangeReasons rejects
            // the reason; the handler changes no money value itself.
            if (World.Instance.GameScene != null && World.Instance.GameScene.CheckDataChangeReasons((DataChangeReasons)reason))
            {
                GetPromptPopUpWindow propmptWindows = UIManager.Window<GetPromptPopUpWindow>();
                if (propmptWindows != null)
                {
                    // The amount comes first and the money type second in this call.
                    propmptWindows.AddGetMoney(changeVal, moneyType);
                }
            }
        }
        /// <summary>
        /// 体力改变回复
        /// </summary>
        public static void ChangePowerOrEnergyRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }
            // Same layout as ChangeMoneyRsp, but the amount is Int32.
            sbyte type          = Convert.ToSByte(parameters[0]);
            Int32 changeVal     = Convert.ToInt32(parameters[1]);
            sbyte reason        = Convert.ToSByte(parameters[2]);

            if (World.Instance.GameScene != null && World.Instance.GameScene.CheckDataChangeReasons((DataChangeReasons)reason))
            {
                GetPromptPopUpWindow propmptWindows = UIManager.Window<GetPromptPopUpWindow>();
                if (propmptWindows != null)
                {
                    // Amount first and type second, as in AddGetMoney.
                    propmptWindows.AddPowerOrEnergy(changeVal, type);
                }
            }
        }
        //---------------------------------------------------------------------------

        //---------------------------------------------------------------------------
        /// <summary>
        /// 玩家充值返回
        /// </summary>
        public static void RequestOrderRsp(EventParams runParams, params object[] parameters)
        {
            // Six entries: order id, linked goods id, fee, player id, discount and return code.
            if (parameters.Length < 6)
            {
                return;
            }

            Int64  orderId   = Convert.ToInt64(parameters[0]);//订单ID
            Int16  orderNum  = Convert.ToInt16(parameters[1]);//购买商品关联的ID
            Int32  orderFee  = Convert.ToInt32(parameters[2]);//充值金额
            Int32  playerId  = Convert.ToInt32(parameters[3]);//玩家ID
            Int16  discount  = Convert.ToInt16(parameters[4]);//折扣
            Int16  retCode   = Convert.ToInt16(parameters[5]);//错误返回

            // The fee is multiplied by the discount before dividing by 100, and integer division
            // truncates: a fee of 30 at discount 85 gives 2550 / 100 = 25, and a discount of 100
            // keeps the fee unchanged.
            Int32  orderFeeEffect  = orderFee * discount / 100;
            
            // A failed order is only logged; the player sees no tip.
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                //请求创建订单失败
                DebugHelper.Log(retCode.ToString());
                return;
            }
            else if (CoreSystem.App.AppInstance.sdkProxy != null)
            {
                // With an SDK proxy, the order and player ids are passed as strings together with
                // the discounted fee and the FT_Yuan fee type; the callback only logs the pay code
                // and message.
                CoreSystem.App.AppInstance.sdkProxy.Pay(orderId.ToString(), playerId.ToString(), orderFeeEffect, (int)CoreSystem.App.FeeTypes.FT_Yuan, (int payCode, string retMsg) =>
                {
                    UnityEngine.Debug.Log("Pay Code: " + payCode);
                    UnityEngine.Debug.Log("Pay Message: " + retMsg);
                });
            }
            else
            {
                // Without an SDK proxy, the goods id and the discounted fee are sent to the game
                // server in a Recharge call instead.
                GameServer.Instance.SendRpcCall("Recharge", new object[] { orderNum, orderFeeEffect });
            }
        }

        #endregion
    }
}
