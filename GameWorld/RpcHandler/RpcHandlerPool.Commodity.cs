/*
 * Handles mystery-shop replies: entering, buying and refreshing the shop, plus equipment split and
 * servant soul refinement. The split and refinement replies share one crit display, a double
 * effect on MysteryShopWindow while it shows plus a crit tip, and then notify GuideManager.
 * Success paths refresh the shop or split data on MysteryShopWindow when the window exists, and
 * the enter reply is the one that opens that window. Failures show floating tips.
 */
using System;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;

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
        public static void InitCommodityRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(EnterSecretCommodityRsp)));//进入神秘商店
            pool.Add(new EventCallType(new SharedEventExecute(BuySecretCommodityRsp)));//神秘商店购买
            pool.Add(new EventCallType(new SharedEventExecute(RefreshCommodityRsp)));//刷新神秘商店
            pool.Add(new EventCallType(new SharedEventExecute(ServantInfernalSoulRsp)));//炼魂
            pool.Add(new EventCallType(new SharedEventExecute(EquipSplitRsp)));//装备拆解
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 装备拆解返回
        /// </summary>
        public static void EquipSplitRsp(EventParams runParams, params object[] parameters)
        {
            // A reply with no entries is dropped before any conversion.
            if (parameters.Length < 1)
            {
                return;
            }

            Int16 retCode   = Convert.ToInt16(parameters[0]);
            // The crit flag is at index 1, absent from a reply of the return code alone. A value of
            // 1 plays the double effect if the shop window is showing, and always shows the crit tip.
            sbyte critFlag  = parameters.Length > 1 ? Convert.ToSByte(parameters[1]) : (sbyte)0;
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                if (critFlag == 1)
                {
                    if (UIManager.Window<MysteryShopWindow>() != null && UIManager.Window<MysteryShopWindow>().IsShow())
                    {
                        UIManager.Window<MysteryShopWindow>().double_effect.Play(true);
                    }
                    FlyTipsWindow.PushFlyTips("暴击");
                }
                // Split data refreshes on every success, crit or not, as long as the window
                // exists, even while it is hidden.
                if (UIManager.Window<MysteryShopWindow>() != null)
                {
                    UIManager.Window<MysteryShopWindow>().FlushSplitData();
                }
                // The guide step is notified after the window refresh, on every success.
                UserInterface.Windows.GuideManager.Instance.OnEquipSplitComplete();
            }
            else
            {
                FlyTipsWindow.PushFlyTips("装备拆解失败");
            }
        }//end func

        //--------------------------------------------------------------------
        /// <summary>
        /// 副将炼魂返回
        /// </summary>
        public static void ServantInfernalSoulRsp(EventParams runParams, params object[] parameters)
        {
            // Unlike EquipSplitRsp, both the return code and the crit flag must be present here.
            if (parameters.Length < 2)
            {
                return;
            }

            Int16 retCode   = Convert.ToInt16(parameters[0]);
            sbyte critFlag  = Convert.ToSByte(parameters[1]);
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                // Same crit display as EquipSplitRsp, but a successful refinement refreshes no
                // window data; it only notifies the guide.
                if (critFlag == 1)
                {
                    if (UIManager.Window<MysteryShopWindow>() != null && UIManager.Window<MysteryShopWindow>().IsShow())
                    {
                        UIManager.Window<MysteryShopWindow>().double_effect.Play(true);
                    }
                    FlyTipsWindow.PushFlyTips("暴击");
                }
                UserInterface.Windows.GuideManager.Instance.OnServantInfernalSoulComplete();
            }
            else
            {
                FlyTipsWindow.PushFlyTips("炼魂失败");
            }
        }//end func

        //--------------------------------------------------------------------
        /// <summary>
        /// 刷新神秘商店返回
        /// </summary>
        public static void RefreshCommodityRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            Int16 retCode = Convert.ToInt16(parameters[0]);
            // The shortage tip is the only code-specific branch; the refresh below runs for every
            // code, so FlushShopData is called after success and failure alike.
            if (retCode == (Int16)ErrorNoDefs.eEN_RefreshCommodityMoneyNotEnough)
            {
                FlyTipsWindow.PushFlyTips("元宝不足");
            }

            if (UIManager.Window<MysteryShopWindow>() != null)
            {
                UIManager.Window<MysteryShopWindow>().FlushShopData();
            }
        }//end func

        //--------------------------------------------------------------------
        /// <summary>
        /// 神秘商店购买返回
        /// </summary>
        public static void BuySecretCommodityRsp(EventParams runParams, params object[] parameters)
        {
            // Three entries: return code, commodity id and the new buy count.
            if (parameters.Length < 3)
            {
                return;
            }

            Int16 retCode       = Convert.ToInt16(parameters[0]);
            Int32 commodityId   = Convert.ToInt32(parameters[1]);
            Int16 buyTimes      = Convert.ToInt16(parameters[2]);
            // Codes with no case here, including other failures, show nothing.
            switch (retCode)
            {
                case (Int16)ErrorNoDefs.eEN_NoError:
                    // The reply's count replaces the stored limit for that commodity, narrowed to
                    // sbyte.
                    DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_[commodityId].buy_times_limit_ = (sbyte)buyTimes;
                    if (UIManager.Window<MysteryShopWindow>() != null)
                    {
                        UIManager.Window<MysteryShopWindow>().FlushShopData();
                    }
                    // Guide notification follows the shop refresh, and only on success.
                    UserInterface.Windows.GuideManager.Instance.OnBuySecretCommodityComplete();
                    break;
                case (Int16)ErrorNoDefs.eEN_CommodityNotFound:
                    FlyTipsWindow.PushFlyTips("商品不存在");
                    break;
                case (Int16)ErrorNoDefs.eEN_CommodityCostNotEnough:
                    FlyTipsWindow.PushFlyTips("元宝/星魂/星灵不足");
                    break;
                case (Int16)ErrorNoDefs.eEN_CommodityOverCountPerTime:
                    FlyTipsWindow.PushFlyTips("购买次数限制");
                    break;
            }
        }//end func

        //--------------------------------------------------------------------
        /// <summary>
        /// 进入神秘商店返回
        /// </summary>
        public static void EnterSecretCommodityRsp(EventParams runParams, params object[] parameters)
        {
            // Exactly one entry is accepted; a reply with more entries is ignored as well, unlike
            // the other handlers here.
            if (parameters.Length != 1)
            {
                return;
            }

            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Only the level-too-low code returns before opening the window; eEN_UpdateShopInfo
            // logs and falls through, and any other code, success included, reaches Show without a
            // tip.
            switch (retCode)
            {
                case (Int16)ErrorNoDefs.eEN_UpdateShopInfo:
                    DebugHelper.Log("神秘商店进入成功，该咋咋的");
                    break;
                case (Int16)ErrorNoDefs.eEN_SecretCommodityLevelTooLow:
                    FlyTipsWindow.PushFlyTips("等级过低，无法进入神秘商店");
                    return;
            }

            UIManager.Show<MysteryShopWindow>();
        }//end func
    }
}
