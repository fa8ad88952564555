/*
 * Handles shop replies: buying power or energy recovery, commodity prices, shop info and normal
 * purchases. The price reply routes the price to whichever window deals with that item's class id,
 * checked in a fixed order against configured ids. The shop info reply sends a refresh command to
 * the window for its shop type. The purchase reply refreshes the shop windows on success, and on a
 * cost failure it names the missing currency by shop type.
 */
using System;
using CoreSystem.Assistant;
using UserInterface;
using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Basis;
using GameObj;
using GameObj.Configs;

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
        public static void InitShopRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(GetShopInfoRsp)));//获取商店信息
            pool.Add(new EventCallType(new SharedEventExecute(BuyCommodityRsp)));//购买
            pool.Add(new EventCallType(new SharedEventExecute(GetCommodityPriceRsp)));//获取商品价格
            pool.Add(new EventCallType(new SharedEventExecute(RecoveryPowerOrEnergyRsp)));

        }

        /// <summary>
        /// 体力/耐力恢复购买返回
        /// </summary>
        public static void RecoveryPowerOrEnergyRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[0]);
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                // Each listed failure code has its own tip; the cost and money shortages show the
                // same yuanbao tip, and unlisted codes show their number.
                switch (retCode)
                {
                    case (Int16)ErrorNoDefs.eEN_CommodityOverCountPerTime:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过物品购买数量");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityMaxCountToday:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过当天最大购买数量");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityNotFound:
                        FlyTipsWindow.PushFlyTips("购买失败: 商品不存在");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityItemNoFound:
                        FlyTipsWindow.PushFlyTips("购买失败: 物品配置错误");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityLevelTooLow:
                        FlyTipsWindow.PushFlyTips("购买失败: 购买等级不足");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityCostNotEnough:
                        FlyTipsWindow.PushFlyTips("购买失败: 元宝不足");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityMoneyNotEnough:
                        FlyTipsWindow.PushFlyTips("购买失败: 元宝不足");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityVipLevelTooLow:
                        FlyTipsWindow.PushFlyTips("购买失败: VIP等级不足");
                        break;
                    default:
                        FlyTipsWindow.PushFlyTips("购买失败:" + retCode);
                        break;
                }
                // Returns so that the success tip below shows only for eEN_NoError.
                return;
            }

            //购买成功
            FlyTipsWindow.PushFlyTips("购买成功");
        }

        /// <summary>
        /// 获取商品价格返回
        /// </summary>
        public static void GetCommodityPriceRsp(EventParams runParams, params object[] parameters)
        {
            // Entries: price, item class id and count.
            if (parameters.Length < 1)
            {   
                return;
            }
            Int32 price     = Convert.ToInt32(parameters[0]);
            Int32 classId   = Convert.ToInt32(parameters[1]);
            Int16 count     = Convert.ToInt16(parameters[2]);
            // The branches are tried in order and the first match wins: energy or power, respawn
            // item, train reset item, star-up item, offline PvP recovery item, then the hegemony
            // buy window while it is showing. A class id matching none of them changes nothing.
            if (classId == GlobalConstCfgHelper.Instance.power_and_energy_restore_.energy_class_id_ || classId == GlobalConstCfgHelper.Instance.power_and_energy_restore_.power_class_id_)
            {
                QuickBuyWindow quickBuyWindow = UIManager.Window<QuickBuyWindow>();
                if (quickBuyWindow != null)
                {
                    quickBuyWindow.SetBuyPowerPrice(price);
                }
            }
            else if(classId == GlobalConstCfgHelper.Instance.respawn_item_id_)
            {
                ReliveWindow reliveWindow = UIManager.Window<ReliveWindow>();
                if (reliveWindow != null)
                {
                    reliveWindow.FillBuyLiveData(price);
                }
            }
            else if (classId == ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_)
            {
                TrainConfirmWindow trainWindow = UIManager.Window<TrainConfirmWindow>();
                if (trainWindow != null)
                {
                    trainWindow.SetResetItemPrice(price);
                }
            }
            else if (classId == GlobalConstCfgHelper.Instance.star_up_item_id_)//玩宝魂石价格刷新
            {
                // For the star-up item, a commodity record is built locally with shelf 1 and
                // discount 100 and opened in ShopPopUpWindow as the misc shop.
                CommodityCommonData commonData      = new CommodityCommonData();
                commonData.class_id_                = classId;
                commonData.price_                   = price;
                commonData.count_                   = count;
                commonData.shelf_id_                = 1;
                commonData.discount_                = 100;
                UIManager.Show<ShopPopUpWindow>((sbyte)ShopType.toMiscShop, commonData);
            }
            else if(OfflinePvPCfgDataHelper.Instance.misc_data_.recovery_item_id_ == classId)//擂台挑战次数的价格
            {
                // The offline PvP count popup gets the price through a command rather than a
                // direct call.
                UIManager.Command<OfflinePvpBuyCountPopUpWindow>((int)OfflinePvpBuyConfirmWindow.ChallegeCount, price); 
            }
            else if (UIManager.Window<HegemonyBuyItemWindow>() != null && UIManager.Window<HegemonyBuyItemWindow>().IsShow())
            {
                // The bracketed hex codes and [-] are colour markup inside the label text; the
                // price appears both in this sentence and in itemNumTex.
                UIManager.Window<HegemonyBuyItemWindow>().itemNum.text = "确定 [ffbf00]" + price.ToString() + "[-]元宝 购买 [00ffff]1[-]个 令牌吗？";
                UIManager.Window<HegemonyBuyItemWindow>().itemNumTex.text = price.ToString();
            }
        }//end func
        //--------------------------------------------------------------------
        /// <summary>
        /// C购物商店信息
        /// </summary>
        public static void GetShopInfoRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            Int16 retCode   = Convert.ToInt16(parameters[0]);
            sbyte shopType  = Convert.ToSByte(parameters[1]);
            // These two codes are only logged; the refresh below runs for any code.
            if (retCode == (Int32)ErrorNoDefs.eEN_NoError)
            {
                DebugHelper.Log("商城信息木有更新:" + retCode);
            }
            if (retCode == (Int16)ErrorNoDefs.eEN_UpdateShopInfo)
            {
                DebugHelper.Log("商城信息更新:" + retCode);
            }

            // The shop type picks the window: 0 and 1 go to ShopWindow, 2 to PvpShopWindow, and 3
            // and 4 to HeroShopWindow; other types refresh nothing.
            switch(shopType)
            {
                // 神秘商店
                case 0:
                // 普通商城
                case 1:
                    UIManager.Command<ShopWindow>((Int32)ShopRefreshOperTypes.eSOP_Commodity);
                    break;
                // 竞技场商城
                case 2:
                    UIManager.Command<PvpShopWindow>((Int32)ShopRefreshOperTypes.eSOP_Commodity);
                    break;
                case 3:
                case 4:
                    UIManager.Command<HeroShopWindow>((Int32)ShopRefreshOperTypes.eSOP_Commodity);
                    break;
            }            
        }

        /// <summary>
        /// C购物购买
        /// </summary>
        public static void BuyCommodityRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {   
                return;
            }

            // The shop type is entry 0 and the return code is entry 1.
            Int16 shopType  = Convert.ToInt16(parameters[0]);
            Int16 retCode   = Convert.ToInt16(parameters[1]);           
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                switch (retCode)
                {
                    case (Int16)ErrorNoDefs.eEN_CommodityOverCountPerTime:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过物品购买数量");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityMaxCountToday:
                        FlyTipsWindow.PushFlyTips("购买失败: 超过当天最大购买数量");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityNotFound:
                        FlyTipsWindow.PushFlyTips("购买失败: 商品不存在");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityItemNoFound:
                        FlyTipsWindow.PushFlyTips("购买失败: 物品配置错误");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityLevelTooLow:
                        FlyTipsWindow.PushFlyTips("购买失败: 购买等级不足");
                        break;
                    case (Int16)ErrorNoDefs.eEN_CommodityCostNotEnough:
                        // A cost shortage is named by shop type: type 2 is arena coin, types 3 and
                        // 4 are hero soul stones, and every other type is yuanbao.
                        if(2==shopType)
                        {
                            FlyTipsWindow.PushFlyTips("购买失败: 竞技场金币不足");
                        }
                        else if (4 == shopType || 3 == shopType)
                        {
                            FlyTipsWindow.PushFlyTips("购买失败: 英雄魂石不足");
                        }
                        else
                        {
                            FlyTipsWindow.PushFlyTips("购买失败: 元宝不足");
                        }
                        break;

                    case (Int16)ErrorNoDefs.eEN_CommodityVipLevelTooLow:
                        FlyTipsWindow.PushFlyTips("购买失败: VIP等级不足");
                        break;
                    default:
                        FlyTipsWindow.PushFlyTips("购买失败:" + retCode);
                        break;
                }
                return;
            }

            //购买成功        
            UIManager.Refresh<ShopWindow>();
            // Both shop windows are refreshed on any success, whichever shop type the purchase
            // came from.
            UIManager.Refresh<PvpShopWindow>();

            // When the hegemony buy window is showing, a successful purchase closes it and opens
            // HegemonyAbortProcessWindow with HegemonyAbortProcessWindow.lastItem.
            if (UIManager.Window<HegemonyBuyItemWindow>() != null && UIManager.Window<HegemonyBuyItemWindow>().IsShow())
            {
                UIManager.Window<HegemonyBuyItemWindow>().Hide();
                UIManager.Show<HegemonyAbortProcessWindow>(HegemonyAbortProcessWindow.lastItem);
            }

        }//end func

    }
}
