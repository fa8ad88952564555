/*
 * Handles skill operation notices. OnEnableSkillOp switches a skill operation on the local player.
 * When a non-default operation is enabled, it looks up the servant's skill and the open config and
 * tells the GameScene to open it with the training scene number. OnSkillTrainComplete sets the
 * training flag for one operation type.
 */
using System;
using GameCommon;
using UserInterface;
using UserInterface.Windows;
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
        public static void InitSkillRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(OnEnableSkillOp)));
            pool.Add(new EventCallType(new SharedEventExecute(OnSkillTrainComplete)));
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// 开启技能操作
        /// </summary>
        public static void OnEnableSkillOp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            sbyte  opType  = Convert.ToSByte(parameters[0]);
            // For a numeric entry, Convert.ToBoolean gives true for nonzero and false for zero.
            bool enable    = Convert.ToBoolean(parameters[1]);

            LocalPlayer LocalPlayer = World.Instance.GameScene.GetRealLocalPlayer();
            // The switch is applied first, for both enable and disable.
            LocalPlayer.SwitchSkillOp((SkillOpTypes)opType, enable);
            if (enable && opType != (int)SkillOpTypes.DEFAULT)
            {
                Int32 skillId = LocalPlayer.CurrServant.GetSkillByOpType(opType);
                // A skill id of 0 or a missing open config stops here, with the switch already
                // applied.
                if (skillId == 0)
                {
                    return;
                }

                SkillOpenCfgData openCfg    = SkillOpenCfgHelper.Instance.Get(opType);
                if (openCfg == null)
                {
                    return;
                }

                World.Instance.GameScene.OnOpenSkillOp(skillId, opType, openCfg.train_scene_no_);
            }
        }//end func

        //-------------------------------------------------------------------
        /// <summary>
        /// 某种技能类型训练结束
        /// </summary>
        public static void OnSkillTrainComplete(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            sbyte opType = Convert.ToSByte(parameters[0]);

            LocalPlayer LocalPlayer = World.Instance.GameScene.GetRealLocalPlayer();
            // The flag is only ever set to true here; this reply never clears it.
            LocalPlayer.SetSkillTrainFlag((SkillOpTypes)opType, true);
        }//end func
    }
}
