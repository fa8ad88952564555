/*
 * Handles servant replies: fighting and reserve slots, training and its reset, skill level-up and
 * breakthrough, talent and grade level-up, covenant recruiting and gifting, power transfer,
 * clearing equipment and talents, covenant value changes and seek-hero columns. Most handlers read
 * one return code and show a tip on failure. On success they set an UpdateSourceFlag entry, close
 * a window or notify GuideManager. Fight and reserve slot changes both rerun
 * UseableDataManager.CheckServantFightConfig and close ServantPackWindow.
 */
using System;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj;
using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Data;
using UserInterface.Windows.Common;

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
        public static void InitServantRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(SetServantFightRsp)));//设置出战副将
            pool.Add(new EventCallType(new SharedEventExecute(ServantTrainRsp)));//副将训练
            pool.Add(new EventCallType(new SharedEventExecute(ServantLevelUpSkillRsp)));//副将技能
            pool.Add(new EventCallType(new SharedEventExecute(ServantUpgradeSkillRsp)));//副将技能升级
            pool.Add(new EventCallType(new SharedEventExecute(ServantTalentLevelUpRsp)));//副将天赋升级
            pool.Add(new EventCallType(new SharedEventExecute(ServantUpGradationRsp)));//副将技能突破
            
            pool.Add(new EventCallType(new SharedEventExecute(SetPrepareServantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(SendHandselServant)));
            pool.Add(new EventCallType(new SharedEventExecute(ServantCovenantEmployRsp))); //盟约英雄招募
            pool.Add(new EventCallType(new SharedEventExecute(ServantGradeLevelUpRsp))); //英雄升星
            pool.Add(new EventCallType(new SharedEventExecute(ChoseHandselServantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(ServantReSetTrainRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(ServantTransPowerRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(ClearServantEquipAndTalentRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(AddCovenantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(SeekHeroSetColumnRsp))); //求贤
        }
        /// <summary>
        /// 求贤设置栏位返回
        /// </summary>
        public static void SeekHeroSetColumnRsp(EventParams runParams, params object[] parameters)
        {
            // Three entries: column number, servant guid and return code.
            if (parameters.Length < 3)
            {
                return;
            }
            sbyte column = Convert.ToSByte(parameters[0]);
            Int64 guid = Convert.ToInt64(parameters[1]);
            Int32 retCode = Convert.ToInt32(parameters[2]);
            if (retCode == (Int32)ErrorNoDefs.eEN_NoError)
            {
                // Only success stores the guid in that column.
                World.Instance.RealLocalPlayer.SetSeekHeroColum(column, guid);
            }
            // Columns 1 to 16 refresh the recruit grid for any code, success or not, and close
            // ServantPackWindow if it is showing; other column numbers change no UI.
            if (column >= 1 && column <= 16)
            {
                if (UIManager.Window<ServantPackWindow>() != null && UIManager.Window<ServantPackWindow>().IsShow())
                {
                    UIManager.Window<ServantPackWindow>().Hide();
                }

                // RecruitWindow is used without a null check, so it must exist when this reply
                // names a column in range.
                UIManager.Window<RecruitWindow>().newPartMask.GetComponent<RecruitNewTemplate>().FlushGridItem(column, guid);

            }
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// 清除副将装备和天赋返回
        /// </summary>
        public static void ClearServantEquipAndTalentRsp(EventParams runParams, params object[] parameters)
        {
            //强化,升星界面收到这个消息
            if (UIManager.Window<ServantInfoWindow>() != null && UIManager.Window<ServantInfoWindow>().IsShow())
            {
                // No entries are read. ServantInfoWindow is checked first, so if both windows are
                // showing only its callback runs; each callback is called only when set.
                if (MergeServantTemplatecs.clearServantEquip != null)
                {
                    MergeServantTemplatecs.clearServantEquip();
                }
            }
            else if (UIManager.Window<MysteryShopWindow>() != null && UIManager.Window<MysteryShopWindow>().IsShow())
            {
                if (MysterySoulTemplate.clearServantEquip != null)
                {
                    MysterySoulTemplate.clearServantEquip ();
                }           
            }
        }

        /// <summary>
        /// 出战服务器返回
        /// </summary>
        public static void SetServantFightRsp(EventParams runParams, params object[] parameters) 
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    // A new fighting servant reruns the fight config check before the pack window
                    // closes and the guide is told.
                    UseableDataManager.Instance.CheckServantFightConfig(World.Instance.RealLocalPlayer);
                    UIManager.Hide<ServantPackWindow>();
                    UserInterface.Windows.GuideManager.Instance.OnEquipFightServantComplete();
                    break;
                case (int)ErrorNoDefs.eEN_ServantSetFightOutOfRange://1804 出战副将达到上限
                    FlyTipsWindow.PushFlyTips("出战副将已满!");
                    break;
                case (int)ErrorNoDefs.eEN_ServantNotFound://1806 副将不存在
                    FlyTipsWindow.PushFlyTips("副将不存在");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("出战副将设置失败");
                    break;
            }
        }//end func

        /// <summary>
        /// 服务器返回副将训练结果
        /// </summary>
        public static void ServantTrainRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            Int32 rndAdd    = Convert.ToInt32(parameters[0]); // 随机数（无用）
            Int16 retCode   = Convert.ToInt16(parameters[1]);
            // Success only sets the SERVANTTRAIN update flag, with no tip; training-point and
            // money shortages have their own tips, and other codes share a generic one.
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTTRAIN] = true;
                    break;
                case (Int16)ErrorNoDefs.eEN_PlayerTrainMaxCount:
                    FlyTipsWindow.PushFlyTips("没有足够训练点数!");
                    break;

                case (Int16)ErrorNoDefs.eEN_MoneyNotEnough:
                    FlyTipsWindow.PushFlyTips("钱不够！");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("副将训练失败");
                    break;
            }
        }//end func

        /// <summary>
        /// 副将技能升级
        /// </summary>
        public static void ServantLevelUpSkillRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            // The return code is entry 1; entry 0 is not read.
            Int16 retCode   = Convert.ToInt16(parameters[1]);
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("副将技能升级失败");
                return;
            }
            // The flag is set first, then the guide step is notified.
            DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTSKILLUP] = true;
            UserInterface.Windows.GuideManager.Instance.OnServantSkillLevelUpComplete();
        }//end func

        /// <summary>
        /// 副将技能突破
        /// </summary>
        public static void ServantUpgradeSkillRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            Int32 nextSkillClsId    = Convert.ToInt32(parameters[0]);
            // On failure the tip names the requested skill class id and the code; on success it
            // names the new id from entry 2.
            Int16 retCode           = Convert.ToInt16(parameters[1]);
            Int32 newClassId        = Convert.ToInt32(parameters[2]);
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("副将技能突破失败:" + nextSkillClsId + ",代码:" + retCode);
                return;
            }
            FlyTipsWindow.PushFlyTips("副将技能突破成功, 突破后的技能ID:" + newClassId);

        }//end func

        /// <summary>
        /// 副将天赋升级
        /// </summary>
        public static void ServantTalentLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode = Convert.ToInt32(parameters[0]);

            // Success and failure each show one fixed tip; the code is not shown.
            if (retCode == (Int32)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("副将天赋升级成功.");
                return;
            }

            FlyTipsWindow.PushFlyTips("副将天赋升级失败");
        }

        /// <summary>
        /// 副将升阶
        /// </summary>
        public static void ServantUpGradationRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode = Convert.ToInt32(parameters[0]);

            // Same pattern as ServantTalentLevelUpRsp: one fixed tip each for success and failure.
            if (retCode == (Int32)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("副将升阶成功.");
                return;
            }

            FlyTipsWindow.PushFlyTips("副将升阶失败");
        }


        /// <summary>
        /// 设置压阵副将
        /// </summary>
        public static void SetPrepareServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            Int32 retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                // The busy-servant code is the only failure with its own tip; all others share the
                // generic one.
                case (Int32)ErrorNoDefs.eEN_NotIdleServantReqPrepare://1815 副将正忙
                    FlyTipsWindow.PushFlyTips("设压阵副将失败,副将正忙.");
                    break;
                case (Int32)ErrorNoDefs.eEN_NoError:
                    // Same success steps as SetServantFightRsp, but the guide is told about an
                    // assist servant.
                    UseableDataManager.Instance.CheckServantFightConfig(World.Instance.RealLocalPlayer);
                    UIManager.Hide<ServantPackWindow>();
                    UserInterface.Windows.GuideManager.Instance.OnEquipAssistServantComplete();
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("设压阵副将失败");
                    break;
            }
        }//end func

        public static void ServantReSetTrainRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            // The return code is entry 1.
            Int16 retCode       = Convert.ToInt16(parameters[1]);
            switch (retCode)
            {
                case (Int16)ErrorNoDefs.eEN_NoError:
                    FlyTipsWindow.PushFlyTips("重置成功！");
                    break;
                case (Int16)ErrorNoDefs.eEN_MoneyNotEnough:
                    FlyTipsWindow.PushFlyTips("钱不够！");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("副将重置失败");
                    // Only unlisted failures are also logged with their number.
                    DebugHelper.Log("副将训练失败 ERROR:" + retCode);
                    break;
            }
        }

        public static void SendHandselServant(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // The Int32 id is narrowed to Int16 for HandselWindow; this reply has no return code.
            Int32 servant_id = Convert.ToInt32(parameters[0]);
            //显示抽取盟约英雄界面
            UIManager.Show<HandselWindow>((Int16)servant_id);
        }

        public static void ServantCovenantEmployRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode = Convert.ToInt32(parameters[0]);

            // Success does nothing here; failures show the numeric code.
            switch (retCode)
            {
                case (Int32)ErrorNoDefs.eEN_NoError:
                    {
                    }
                    break;
                default:
                    {
                        FlyTipsWindow.PushFlyTips("盟约招募失败：ErrorCode = " + retCode.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// 选中一个盟约英雄
        /// </summary>
        public static void ChoseHandselServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode = Convert.ToInt32(parameters[0]);
            // Only success closes HandselWindow; other codes do nothing.
            switch (retCode)
            {
                case (Int32)ErrorNoDefs.eEN_NoError:
                    {
                        UIManager.Hide<HandselWindow>();
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// 副将升星
        /// </summary>
        public static void ServantGradeLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int32 retCode = Convert.ToInt32(parameters[0]);
            switch (retCode)
            {
                case (Int32)ErrorNoDefs.eEN_NoError:
                    {
                        // Success sets SERVANTPROMOTE and then notifies the guide.
                        DataProvider.EnvDataMgr.UpdateSourceFlag[(int)UpdateSourceType.SERVANTPROMOTE] = true;
                        UserInterface.Windows.GuideManager.Instance.OnServantBreachComplete();
                    }
                    break;
                default:
                    {
                        FlyTipsWindow.PushFlyTips("盟约升星失败：ErrorCode = " + retCode.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// 传功
        /// </summary>
        public static void ServantTransPowerRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            Int32 retCode   = Convert.ToInt32(parameters[0]);
            // Each listed code has its own tip; other codes show their number.
            switch (retCode)
            {
                case (Int32)ErrorNoDefs.eEN_NoError:
                    {
                        FlyTipsWindow.PushFlyTips("传功成功");
                    }
                    break;
                case (Int32)ErrorNoDefs.eEN_TransPowerFailed:
                    {
                        FlyTipsWindow.PushFlyTips("传功失败:继承者等级已达上限/传功者经验不足");
                    }
                    break;
                case (Int32)ErrorNoDefs.eEN_TransPowerServantStatusError:
                    {
                        FlyTipsWindow.PushFlyTips("散功者状态不符");
                    }
                    break;
                case (Int32)ErrorNoDefs.eEN_TransPowerNoItem:
                    {
                        FlyTipsWindow.PushFlyTips("传功失败:传功丹不足");
                    }
                    break;
                default:
                    {
                        FlyTipsWindow.PushFlyTips("传功失败：ErrorCode = " + retCode.ToString());
                    }
                    break;
            }
        }
        #region 改变通知
        /// <summary>
        /// 盟约改变回复
        /// </summary>
        public static void AddCovenantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }
            // Entries are the total covenant value, the change, and the reason at entry 2.
            Int16 totalVal = Convert.ToInt16(parameters[0]);
            Int16 changeVal = Convert.ToInt16(parameters[1]);
            sbyte reason = Convert.ToSByte(parameters[2]);

            // As with the money and power notices, the prompt appears only if the current
            // GameScene accepts the reason; AddGetCovenant takes the change first and the total
            // second.
            if (World.Instance.GameScene != null && World.Instance.GameScene.CheckDataChangeReasons((DataChangeReasons)reason))
            {
                GetPromptPopUpWindow propmptWindows = UIManager.Window<GetPromptPopUpWindow>();
                if (propmptWindows != null)
                {
                    propmptWindows.AddGetCovenant(changeVal,totalVal);
                }
            }
        }

        #endregion
    }
}
