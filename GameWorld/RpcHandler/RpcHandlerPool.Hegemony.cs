/*
 * Handles hegemony replies and pushes: matching, confirming and cancelling a match, the match
 * lock, resource gathering, building level-up, servant residence, defence and practice, and the
 * data push that opens HegemonyWindow. Most handlers read a return code from entry 0, show a tip
 * for listed failures and then log the code with DebugHelper for success and failure alike.
 * CancelHegemonyMatchRsp does the most work: it re-enables the hegemony tab colliders and resets
 * the static status on HegemonyDepartTemplate. When auto-search was on, it also starts a new
 * match.
 */
using System;
using UserInterface;
using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj.Configs;
using GameObj;
using CoreSystem.Assistant;
using GameWorld.Scene;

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
        public static void InitHegemonyRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(HegemonyMatchPlayerRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(PracticeServantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(PracticeServantFinishRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(PracticeServantFinishImmediatelyRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(SetResidenceServantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(CancelResidenceServantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(SetDefendServantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(CancelDefendServantRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(HegemonyBuildLevelUpRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(HegemonyGainResourceRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(ComfirmHegemonyMatchRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(CancelHegemonyMatchRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(HegemonyMatchChangeLock)));
            pool.Add(new EventCallType(new SharedEventExecute(UpdateHegemonyDataRsp)));
        }

        /// <summary>
        /// 收到服务器推送的争霸数据
        /// </summary>
        public static void UpdateHegemonyDataRsp(EventParams runParams, params object[] parameters)
        {
            // No entries are read; Show is called when the window does not exist yet or is hidden,
            // and a window already showing is left as it is.
            if (UIManager.Window<HegemonyWindow>() == null || UIManager.Window<HegemonyWindow>().IsShow() == false)
            {
                UIManager.Show<HegemonyWindow>();
            }
        }

        /// <summary>
        /// 匹配锁定状态发生变化
        /// </summary>
        public static void HegemonyMatchChangeLock(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // The lock value must fit an sbyte, or Convert.ToSByte throws OverflowException; it
            // replaces lock_ on the hegemony component's data without any check of its value.
            sbyte match_lock = Convert.ToSByte(parameters[0]);

            World.Instance.RealLocalPlayer.GetHegemonyComponent().hegemony_data.lock_ = match_lock;
        }

        /// <summary>
        /// PvP匹配结果回复
        /// </summary>
        public static void HegemonyMatchPlayerRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Success shows no tip; every failure shows one, and unlisted codes get the generic
            // match-failed tip.
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    break;
                case (short)ErrorNoDefs.eEN_HegemonyMatchBuildNotOpened:
                    FlyTipsWindow.PushFlyTips("建筑未开启!");
                    break;
                case (short)ErrorNoDefs.eEN_HegemonyOppNotExist:
                    FlyTipsWindow.PushFlyTips("已经匹配完毕!");
                    break;
                case (short)ErrorNoDefs.eEN_HegemonyAlreadyBeAttacked:
                    FlyTipsWindow.PushFlyTips("你正在被攻击中!");
                    break;
                case (short)ErrorNoDefs.eEN_NoAnyMoney:
                    FlyTipsWindow.PushFlyTips("没有足够的钱!");
                    break;
                case (short)ErrorNoDefs.eEN_EnergyNotEnough:
                    FlyTipsWindow.PushFlyTips("没有足够的耐力!");
                    break;
                case (short)ErrorNoDefs.eEN_HegemonyStateError:
                    FlyTipsWindow.PushFlyTips("争霸状态错误!");
                    break;
                case (short)ErrorNoDefs.eEN_NoValidatedOppInSeg:
                    FlyTipsWindow.PushFlyTips("本分段没有可用对手!");
                    break;
                case (short)ErrorNoDefs.eEN_ActivityNotOpen:
                    FlyTipsWindow.PushFlyTips("争霸未开启!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips("匹配失败!");
                    break;
            }
            // The log line runs for every code, success included.
            DebugHelper.Log("HegemonyGainResourceRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 资源收集回复
        /// </summary>
        public static void HegemonyGainResourceRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Success is silent; the two listed failures get tips, and other codes are shown as
            // the bare number.
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    break;
                case (short)ErrorNoDefs.eEN_HegemonyBuildNotOpened:
                    FlyTipsWindow.PushFlyTips("建筑未开启!");
                    break;
                case (short)ErrorNoDefs.eEN_ResourcesInCDNotGain:
                    FlyTipsWindow.PushFlyTips("尚处于收获CD中!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips(retCode.ToString());
                    break;
            }
            DebugHelper.Log("HegemonyGainResourceRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 发起PvP匹配结果回复
        /// </summary>
        public static void ComfirmHegemonyMatchRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Same pattern as the match reply: two named failures, and any other failure code
            // appears as its raw number.
            switch (retCode)
            {
                case (short)ErrorNoDefs.eEN_NoError:
                    break;
                case (short)ErrorNoDefs.eEN_HegemonyStateError:
                    FlyTipsWindow.PushFlyTips("争霸状态错误!");
                    break;
                case (short)ErrorNoDefs.eEN_EnergyNotEnough:
                    FlyTipsWindow.PushFlyTips("没有足够的耐力!");
                    break;
                default:
                    FlyTipsWindow.PushFlyTips(retCode.ToString());
                    break;
            }
            DebugHelper.Log("ComfirmHegemonyMatchRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 取消PvP匹配
        /// </summary>
        public static void CancelHegemonyMatchRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[0]);
            switch (retCode)
            {
                // Success closes HegemonyAttackTargetWindow only when it exists and is showing.
                case (short)ErrorNoDefs.eEN_NoError:
                    if (UIManager.Window<HegemonyAttackTargetWindow>() != null)
                    {
                        if (UIManager.Window<HegemonyAttackTargetWindow>().IsShow())
                        {
                            UIManager.Window<HegemonyAttackTargetWindow>().Hide();
                        }
                    }
                    break;
                default:
                    FlyTipsWindow.PushFlyTips(retCode.ToString());
                    break;
            }
            DebugHelper.Log("CancelHegemonyMatchRsp Error:" + retCode.ToString());
            // These lines run for every result code while the hegemony window exists, and
            // they re-enable all tab colliders, including inactive ones.
            if (UIManager.Window<HegemonyWindow>() != null)
            {
                UnityEngine.BoxCollider[] controlBoxs = UIManager.Window<HegemonyWindow>().tabControl.gameObject.GetComponentsInChildren<UnityEngine.BoxCollider>(true);
                for (int i = 0; i < controlBoxs.Length; i++)
                {
                    controlBoxs[i].enabled = true;
                }
            }

            // Both branches reset curStatus to MATCH_BEFORE; without auto-search, the depart part
            // is redrawn only when HegemonyWindow is showing and departPart is active.
            if (!UserInterface.Windows.Common.HegemonyDepartTemplate.isAutoSearch)
            {
                UserInterface.Windows.Common.HegemonyDepartTemplate.curStatus = UserInterface.Windows.Common.DEPART_STATUS.MATCH_BEFORE;
                if (UIManager.Window<HegemonyWindow>() != null && UIManager.Window<HegemonyWindow>().IsShow() && UIManager.Window<HegemonyWindow>().departPart.gameObject.activeSelf)
                {
                    UIManager.Window<HegemonyWindow>().departPart.Flush();
                }
            }
            else
            {
                UserInterface.Windows.Common.HegemonyDepartTemplate.curStatus = UserInterface.Windows.Common.DEPART_STATUS.MATCH_BEFORE;
                // The flag is cleared before the new match starts, so the restart call runs with
                // isAutoSearch false. This branch calls into HegemonyWindow without a null check,
                // so it needs the window to exist whenever auto-search is on.
                UserInterface.Windows.Common.HegemonyDepartTemplate.isAutoSearch = false;
                // A click on the depart's match restarts the search after the cancel when
                // auto-search was on.
                UIManager.Window<HegemonyWindow>().departPart.OnMatch(null);
            }
        }

        /// <summary>
        /// 指定防守英雄回复
        /// </summary>
        public static void SetDefendServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Only the code is logged; no tip or local state change follows for any code.
            Int16 retCode = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("SetDefendServantRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 取消防守英雄回复
        /// </summary>
        public static void CancelDefendServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Logging only, as in SetDefendServantRsp.
            Int16 retCode = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("CancelDefendServantRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 争霸建筑升级回复
        /// </summary>
        public static void HegemonyBuildLevelUpRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Success notifies the guide of the building level-up; the log line below runs for
            // every code.
            if ((short)ErrorNoDefs.eEN_NoError == retCode)
            {
                UserInterface.Windows.GuideManager.Instance.OnHegemonyBuildingLevelUpComplete();
            }
            DebugHelper.Log("HegemonyBuildLevelUpRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 设置驻守英雄回复
        /// </summary>
        public static void SetResidenceServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Logging only; a residence change produces no local update here.
            Int16 retCode = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("SetResidenceServantRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 取消驻守英雄回复
        /// </summary>
        public static void CancelResidenceServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Logging only, for success and failure alike.
            Int16 retCode = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("CancelResidenceServantRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 开始训练英雄回复
        /// </summary>
        public static void PracticeServantRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Logging only; starting practice changes nothing locally.
            Int16 retCode = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("PracticeServantRsp Error:" + retCode.ToString());
        }

        /// <summary>
        /// 完成训练英雄回复
        /// </summary>
        public static void PracticeServantFinishRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            Int16 retCode = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("PracticeServantFinishRsp Error:" + retCode.ToString());
            // Success closes HegemonyExpPopUpWindow if it exists and is showing; failures are only
            // logged.
            if (retCode == (short)ErrorNoDefs.eEN_NoError)
            {
                if (UIManager.Window<HegemonyExpPopUpWindow>() != null &&
                    UIManager.Window<HegemonyExpPopUpWindow>().IsShow())
                {
                    UIManager.Window<HegemonyExpPopUpWindow>().Hide();
                }
            }
        }

        /// <summary>
        /// 立即完成训练英雄回复
        /// </summary>
        public static void PracticeServantFinishImmediatelyRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // Logging only, unlike PracticeServantFinishRsp, which also closes the exp popup.
            Int16 retCode = Convert.ToInt16(parameters[0]);
            DebugHelper.Log("PracticeServantFinishImmediatelyRsp Error:" + retCode.ToString());
        }
    }
}
