/*
 * Handles server replies for activities, the sign-in and activity panels, CD-key exchange and
 * generation, and VIP level gifts. InitActivityRpc wraps each handler method in a
 * SharedEventExecute delegate inside an EventCallType and adds it to the given pool; each handler
 * later receives its reply as a positional object array. Handlers check the array length and
 * convert entries with Convert. They then push a floating tip, mark the local player's activity
 * data dirty, update the current activity scene, or show and hide windows through UIManager.
 */
using System;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using GameWorld.Scene;

using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface.Data;

namespace GameWorld.RpcHandler
{
    #region

    //-----------------------------------------------------------------------------
    internal partial class RpcHandlerPool
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// 初始化rpc
        /// </summary>
        public static void InitActivityRpc(IEventPoolMgr pool)
        {
            // Seven handlers are added, each wrapped the same way: the method group becomes a
            // SharedEventExecute delegate, which needs the (EventParams, params object[])
            // signature that every handler here shares.
            pool.Add(new EventCallType(new SharedEventExecute(OnAddActivity)));
            pool.Add(new EventCallType(new SharedEventExecute(EnterActivity)));
            pool.Add(new EventCallType(new SharedEventExecute(ShowActivityPanelRsp)));
            //-------------------------------------------------
            pool.Add(new EventCallType(new SharedEventExecute(ActivityJBPSilverRsp)));
            //-------------------------------------------------
            pool.Add(new EventCallType(new SharedEventExecute(VipBuyLevelGiftRsp)));

            pool.Add(new EventCallType(new SharedEventExecute(CDKeyExchangeRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(CDKeyGenerateRsp)));
        }

        /// <summary>
        /// CDKey兑换
        /// </summary>
        public static void CDKeyExchangeRsp(EventParams runParams, params object[] parameters)
        {
            // Only entry 0, the return code, is read; an empty reply returns before Convert runs
            // and shows no tip.
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Each known failure gets its own tip and leaves the input window open for another
            // try; an unlisted code falls to default, which appends the raw number, so a code of
            // 42 shows "兑换失败:42".
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    FlyTipsWindow.PushFlyTips("兑换成功!");
                    // Only success closes ActivationCodeInputWindow; every other branch leaves it
                    // open.
                    UIManager.Hide<ActivationCodeInputWindow>();
                    break;
                case (short)ErrorNoDefs.eEN_CDKeyIllegly:
                    FlyTipsWindow.PushFlyTips("请检查您的输入!");
                    break;
                case (short)ErrorNoDefs.eEN_CDKeyOuttime:
                    FlyTipsWindow.PushFlyTips("该兑换码已过期!");
                    break;
                case (short)ErrorNoDefs.eEN_CDKeyHasUsed:
                    FlyTipsWindow.PushFlyTips("改兑换码已用!");
                    break;
                case (short)ErrorNoDefs.eEN_CDKeyExchangeTimesOverflow:
                    FlyTipsWindow.PushFlyTips("已达兑换次数上限!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("兑换失败:" + retCode);
                    break;
            }
        }

        /// <summary>
        /// CDKey激活码生成
        /// </summary>
        public static void CDKeyGenerateRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Generation has a single success case; every other code, whatever its value, shows
            // the same failure tip without the number.
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    FlyTipsWindow.PushFlyTips("激活码生成成功!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("激活码生成失败!");
                    break;
            }
        }

        /// <summary>
        /// 接受某个活动
        /// </summary>
        public static void OnAddActivity(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);

            // The Int16 code widens to int for the compare with the Int32 enum cast, so the value
            // is compared unchanged. On failure nothing happens: no tip and no state change.
            if (retCode == (Int32)ErrorNoDefs.eEN_NoError)
            {
                //活动数据需要重新刷新
                World.Instance.RealLocalPlayer.PlayerDataComponent.ActivityDataDirty = true;
            }
        }

        /// <summary>
        /// 进入活动
        /// </summary>
        public static void EnterActivity(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);

            // Same rule as OnAddActivity: success only sets ActivityDataDirty, and failures pass
            // silently.
            if (retCode == (Int32)ErrorNoDefs.eEN_NoError)
            {
                //活动数据需要重新刷新
                World.Instance.RealLocalPlayer.PlayerDataComponent.ActivityDataDirty = true;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// 收到w玩家请求进入活动签到情况
        /// </summary>
        public static void ActivityJBPSilverRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int32 silverNum = Convert.ToInt32(parameters[0]);
            //服务器的返回时间

            ActivityScene actScene = (ActivityScene)World.Instance.CurrentScene;

            // The current scene is cast directly to ActivityScene above, so this reply needs that
            // scene to be active; the cast throws InvalidCastException otherwise.
            if (actScene.activity != null)
            {
                GameWorld.Activity.ActivityJBP activityJBP = (GameWorld.Activity.ActivityJBP)actScene.activity;

                // The server's silver amount is stored only when an activity object exists, and
                // that object is cast to ActivityJBP, so it must be of that type.
                activityJBP.serverCallBackMoney = silverNum;
            }
            // StartActivityOver is called whether or not the activity object was present.
            actScene.StartActivityOver(5);
        }

        /// <summary>
        /// 收到玩家请求进入活动签到情况
        /// </summary>
        public static void ShowActivityPanelRsp(EventParams runParams, params object[] parameters)
        {
            // No entries are read. The static flag SignDayWindow.isWillOpen chooses the window:
            // true opens SignDayWindow, false opens ActivityWindow with
            // EnvDataMgr.activityOpenType as its argument.
            if (SignDayWindow.isWillOpen)
            {
                UIManager.Show<SignDayWindow>();
            }
            else
            {
                UIManager.Show<ActivityWindow>(DataProvider.EnvDataMgr.activityOpenType);
            }
            // The flag is cleared after either branch, so it lasts for one reply; the next reply
            // opens ActivityWindow unless the flag is set again first.
            SignDayWindow.isWillOpen = false;
        }

        /// <summary>
        /// vip礼包购买
        /// </summary>
        public static void VipBuyLevelGiftRsp(EventParams runParams, params object[] parameters)
        {
            // This reply puts the level first and the return code second, the reverse of the other
            // handlers in this file.
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int32 level   = Convert.ToInt32(parameters[0]);
            Int16 retCode = Convert.ToInt16(parameters[1]);

            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                // Failure shows the raw code and returns before the local player is touched.
                FlyTipsWindow.PushFlyTips("VIP礼包购买失败:" + retCode);
                return;
            }

            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            // The Int32 level is narrowed with a plain cast; in the default unchecked context only
            // its low eight bits reach OnGotVipLevelGift, so 5 stays 5 but 260 would become 4.
            localPlayer.OnGotVipLevelGift((byte)level);
        }
    }

    #endregion
}
