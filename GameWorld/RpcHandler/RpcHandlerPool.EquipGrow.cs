/*
 * Handles equipment strengthen, star-up, grade-up and mix replies. Successful strengthen, star-up
 * and mix set their entry in DataProvider.EnvDataMgr.UpdateSourceFlag, indexed by
 * UpdateSourceType, and strengthen and mix also notify GuideManager; failures show tips. Entry
 * positions differ per reply: strengthen has the return code at index 2, the other three at index
 * 1, and none of them reads index 0.
 */
using System;
using GameObj.Configs;
using GameObj;
using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface.Data;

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
        public static void InitEquipGrowRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(EquipStrengthenRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(EquipUpStarRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(EquipUpGradeRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(EquipMixRsp)));
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 装备强化返回
        /// </summary>
        public static void EquipStrengthenRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }

            // Entry 1 is the count reported for the strengthen and entry 2 the return code; index
            // 0 is skipped.
            Int16 reqCount   = Convert.ToInt16(parameters[1]);
            Int16 retCode   = Convert.ToInt16(parameters[2]);
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPSTRENGTHEN] = true;
                // A count of 1 shows nothing extra; a count of 3 passes 3 as the format argument
                // to the localized Crit_Text string and pushes the result as a tip.
                if(reqCount > 1)
                {
                    string str = string.Format(DataProvider.Localize("Crit_Text"), reqCount);
                    FlyTipsWindow.PushFlyTips(str);
                }

                // The guide is notified on every success, with or without the crit tip.
                UserInterface.Windows.GuideManager.Instance.OnLevelUpEquipment();
            }
            else
            {
                // All failure codes share this one tip, which names both money and the level cap
                // because the code is not inspected.
                FlyTipsWindow.PushFlyTips("金钱不足或强化等级已到上限");
            }
        }//end func

        //--------------------------------------------------------------------
        /// <summary>
        /// 装备升星
        /// </summary>
        public static void EquipUpStarRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            
            Int16 retCode   = Convert.ToInt16(parameters[1]);

            // Success sets the flag and returns, so the switch below only receives failure codes.
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPUPSTAR] = true;
                return;
            }//end if

            // Each known failure maps to its own tip; eEN_EquipUpGradeMax and eEN_EquipCanntUpStar
            // both show the star-cap tip, and unknown codes show the invalid-data tip.
            switch ((ErrorNoDefs)retCode)
            {
                case ErrorNoDefs.eEN_NoError:
                    break;
                case (ErrorNoDefs)1409: //道具个数不足
                    FlyTipsWindow.PushFlyTips("材料不足.");
                    break;
                case ErrorNoDefs.eEN_EquipUpStarGradeRefuse://装备类型码
                    FlyTipsWindow.PushFlyTips("不同类型装备不可用于升星.");
                    break;
                case ErrorNoDefs.eEN_EquipCanntUpGrade://不能升星的 白色品质
                    FlyTipsWindow.PushFlyTips("该品质装备不可升星.");
                    break;
                case ErrorNoDefs.eEN_EquipUpGradeMax: //达到星级最大值
                    FlyTipsWindow.PushFlyTips("星级已到上限.");
                    break;
                case ErrorNoDefs.eEN_EquipCanntUpStar://升星配置问题
                    FlyTipsWindow.PushFlyTips("星级已到上限.");
                    break;
                case ErrorNoDefs.eEN_NoEquipCfgData://装备没有配置表数据 1401
                    FlyTipsWindow.PushFlyTips("无此配置装备.");
                    break;
                case ErrorNoDefs.eEN_MoneEnoughForPromote://钱不够 6702
                    FlyTipsWindow.PushFlyTips("没有足够的金钱.");
                    break;
                case ErrorNoDefs.eEN_ItemCntNotEnough://物品个数不够
                    FlyTipsWindow.PushFlyTips("没有足够的道具.");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("无效的数据");
                    break;
            }
        }//end func

        //--------------------------------------------------------------------
        /// <summary>
        /// 装备升阶
        /// </summary>
        public static void EquipUpGradeRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            Int16 retCode   = Convert.ToInt16(parameters[1]);
            // Success is silent here, with no flag or guide call; any failure shows the code as an
            // int.
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                return;
            }

            FlyTipsWindow.PushFlyTips("升阶失败:代码:" + (int)retCode);
        }//end func

        //--------------------------------------------------------------------
        /// <summary>
        /// 装备进阶
        /// </summary>
        public static void EquipMixRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            Int16 retCode = Convert.ToInt16(parameters[1]);
            // Success sets the EQUIPMIX flag and notifies the guide, then returns before the
            // switch.
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.EQUIPMIX] = true;
                UserInterface.Windows.GuideManager.Instance.OnEquipBreachComplete();
                return;
            }

            switch ((ErrorNoDefs)retCode)
            {
                case ErrorNoDefs.eEN_NoError:
                    break;
                case (ErrorNoDefs)6705://达到最高阶
                    FlyTipsWindow.PushFlyTips("已达到最高等级.");
                    break;
                case ErrorNoDefs.eEN_MoneEnoughForPromote:
                    FlyTipsWindow.PushFlyTips("没有足够的金钱.");
                    break;
                case ErrorNoDefs.eEN_EquipMixEquipNotFound://ID
                    FlyTipsWindow.PushFlyTips("整合物品不存在.");
                    break;
                // Codes not listed above show the generic server-error tip.
                default:
                    FlyTipsWindow.PushFlyTips("服务器内部错误.");
                    break;
            }
        }//end func
    }
}
