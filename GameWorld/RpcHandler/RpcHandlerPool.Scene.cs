/*
 * Handles scene, room, instance-match, mission and respawn replies, plus push notices for the
 * fight seed, host player, activity init, function unlock, battle pass and first pass. Several
 * handlers hide the wait panel through CurrentScene.ShowWaitRspPanel(false) before checking the
 * code. MatchInstanceRsp drives the static PvP matching state kept on BetBucketTabElement through
 * states 1 to 3. PlayAutoMissionRsp and GetBattlePassRewardRsp update mission records in
 * FullPlayerData, and RespawnRsp revives the fighting servants.
 */
using System;
using GameObj.Configs;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj;
using GameObj.Assistant;
using GameWorld.Scene;
using GameCommon;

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
        public static void InitSceneRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(ChangeSceneRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(EnterRoomRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(LeaveRoomRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(MatchInstanceRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(PlayAutoMissionRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(MissionEnterStageRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(MissionCompletedRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(SelectMissionRewardRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(SelectMissionRewardGoldRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(MissionFailedRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(SelectMissionRewardGoldRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(RespawnRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(ActivityNotifyInit)));
            pool.Add(new EventCallType(new SharedEventExecute(SyncScenePlayerExData)));
            pool.Add(new EventCallType(new SharedEventExecute(SetHostPlayer)));
            pool.Add(new EventCallType(new SharedEventExecute(OnEnableGameFunction)));
            pool.Add(new EventCallType(new SharedEventExecute(GetBattlePassRewardRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(FirstPassMission)));
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 同步玩家的附加数据
        /// </summary>
        public static void SyncScenePlayerExData(EventParams runParams, params object[] parameters)
        {
            // Two entries: the fight random seed and the local player's serial number.
            if (parameters.Length < 2)
            {
                return;
            }

            // 开始转换参数
            Int16 fightRndSeed      = Convert.ToInt16(parameters[0]);
            Int16 playerSerialNo    = Convert.ToInt16(parameters[1]);

            // Both values go into static fields on GameSceneBase, so they are shared across scenes
            // rather than kept on one instance.
            GameSceneBase.NpcFightRandomSeed = fightRndSeed;
            GameSceneBase.LocalPlayerSerialNo = playerSerialNo;
        }

        public static void SetHostPlayer(EventParams runParams, params object[] parameters)
        {
            // No entries are read; the host of the current GameScene is set to the real local
            // player's id.
            World.Instance.GameScene.SetHostPlayer(World.Instance.RealLocalPlayer.PlayerData.id_);
        }

        /// <summary>
        /// 修改场景结果
        /// </summary>
        public static void ChangeSceneRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // The wait panel closes before the code is checked, so it also closes on failure.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            //开始转换参数
            UInt16 targetSceneId    = Convert.ToUInt16(parameters[0]);
            Int16  retCode          = Convert.ToInt16(parameters[1]);

            // Only failure has a visible effect here; the tip includes the target scene id and the
            // code.
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("切换场景失败:"+targetSceneId+",代码:"+retCode);
                return;
            }
        }

        /// <summary>
        /// 进入房间回复
        /// </summary>
        public static void EnterRoomRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // As in ChangeSceneRsp, the wait panel closes first and only failures produce a tip.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            //开始转换参数
            UInt16 roomId   = Convert.ToUInt16(parameters[0]);
            Int16  retCode  = Convert.ToInt16(parameters[1]);

            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("进入房间失败:" + roomId + ",代码:" + retCode);
                return;
            }
        }

        /// <summary>
        /// 离开房间回复
        /// </summary>
        public static void LeaveRoomRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16  retCode  = Convert.ToInt16(parameters[0]);

            // Success is silent; a failure tip shows the code.
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("离开房间失败,代码:" + retCode);
                return;
            }
        }

        /// <summary>
        /// 副本匹配回复
        /// </summary>
        public static void MatchInstanceRsp(EventParams runParams, params object[] parameters)
        {
            // Four entries: target scene id, match state, return code and an entry serial number.
            if (parameters.Length < 4)
            {
                return;
            }

            //开始转换参数
            UInt16  sceneId = Convert.ToUInt16(parameters[0]);//即将进入的场景号
            Byte    state   = Convert.ToByte(parameters[1]);  //副本匹配的状态
            Int16   retCode = Convert.ToInt16(parameters[2]); //附带代码
            Int32   enterSerialNo = Convert.ToInt32(parameters[3]); //进入场景的唯一码

            // Each failure code shows its tip and returns; only success falls through to the state
            // handling below.
            switch ((ErrorNoDefs)retCode)
            {
                case ErrorNoDefs.eEN_NoError:
                    break;
                case ErrorNoDefs.eEN_InvalidaSceneNo://没有场景号
                    FlyTipsWindow.PushFlyTips("匹配的目标场景不存在,场景号:" + sceneId);
                    return;
                case ErrorNoDefs.eEN_SceneNotAllowedMatch://该场景不允许匹配
                    FlyTipsWindow.PushFlyTips("当前场景不允许进行副本匹配.");
                    return;
                case ErrorNoDefs.eEN_RepeateMatchIsRefuse://拒绝重复匹配
                    FlyTipsWindow.PushFlyTips("你正在准备进入副本.");
                    return;
                case ErrorNoDefs.eEN_PlayerStateNowNotOP://当前状态不允许操作
                    FlyTipsWindow.PushFlyTips("角色状态错误.");
                    return;
                case ErrorNoDefs.eEN_CapitalEnough://没有足够出现
                    FlyTipsWindow.PushFlyTips("没有足够的金钱.");
                    return;
                default:
                    FlyTipsWindow.PushFlyTips("服务器内部错误.");
                    return;
            }

            // Logged for every successful reply, whatever the state value.
            DebugHelper.Log("副本匹配成功!,场景号:" + sceneId + ",状态:" + state);

            // State 1 closes the popup that matches the current status, then resets all of
            // BetBucketTabElement's match state to idle, with the timer at 0 and isUpdate set. The
            // matching popup for a WAITING or BATTLE status must exist, since Hide is called on it
            // without a null check.
            if (state == 1)//副本匹配成功
            {
                if (BetBucketTabElement.curStatus == PVP_STATUS.WAITING)
                {
                    UIManager.Window<PvpPopUpWindow>().Hide();
                }
                else if (BetBucketTabElement.curStatus == PVP_STATUS.BATTLE)
                {
                    UIManager.Window<PvpPopUpBattleWindow>().Hide();
                }
                BetBucketTabElement.curStatus           = PVP_STATUS.IDLE;
                BetBucketTabElement.curType             = PVPTYPE.IDLE;
                BetBucketTabElement.pvpTime             = 0;
                BetBucketTabElement.isUpdate            = true;
            }
            else if (state == 2)//副本匹配处于准备转场阶段
            {
                // Moving into state 2 from a battle match first closes the float and battle
                // popups, each only if it exists.
                if (BetBucketTabElement.curStatus == PVP_STATUS.BATTLE)//如果处于战斗匹配则进行浮动清理
                {
                    if (UIManager.Window<PvpPopFloatWindow>())
                    {
                        UIManager.Window<PvpPopFloatWindow>().Hide();
                    }
                    if (UIManager.Window<PvpPopUpBattleWindow>())
                    {
                        UIManager.Window<PvpPopUpBattleWindow>().Hide();
                    }
                }
                // Timer and status are reset before the match type is chosen below.
                BetBucketTabElement.pvpTime             = 0;
                BetBucketTabElement.isUpdate            = true;
                BetBucketTabElement.curStatus           = PVP_STATUS.WAITING;
                if (UIManager.Window<PvpPopUpWindow>())
                {
                    UIManager.Window<PvpPopUpWindow>().Hide();
                }

                //切换匹配状态
                if (BetBucketTabElement.lastPressType == PVP_PRESS_TYPE.PRESS_SILDER1)
                {
                    // The last pressed button sets the match type: PRESS_SILDER1 gives SLIDER1,
                    // PRESS_GOLD2 gives GOLD2, PRESS_GOLD1 gives GOLD1, and any other value gives
                    // SLIDER2.
                    BetBucketTabElement.curType         = PVPTYPE.SLIDER1;
                }
                else if (BetBucketTabElement.lastPressType == PVP_PRESS_TYPE.PRESS_GOLD2)
                {
                    BetBucketTabElement.curType         = PVPTYPE.GOLD2;
                }
                else if (BetBucketTabElement.lastPressType == PVP_PRESS_TYPE.PRESS_GOLD1)
                {
                    BetBucketTabElement.curType         = PVPTYPE.GOLD1;
                }
                else
                {
                    BetBucketTabElement.curType         = PVPTYPE.SLIDER2;
                }
                //-------------------------------------------

                if (UIManager.Window<PvpWindow>())
                {
                    // curType was just set to a non-idle type. So whenever PvpWindow exists, it is
                    // hidden and the float window and clock on SafeHUDWindow start, the clock from
                    // a pvpTime of 0.
                    UIManager.Window<PvpWindow>().Hide();
                    if (BetBucketTabElement.curType != PVPTYPE.IDLE)
                    {
                        //切换到全局匹配界面
                        UIManager.Window<SafeHUDWindow>().pvpFloatWindow.SetActive(true);
                        UIManager.Window<SafeHUDWindow>().StartClock(BetBucketTabElement.pvpTime);
                    }
                }

            }
            else if (state == 3)//匹配成功开始打斗
            {
                // State 3 marks the match as in battle and opens the battle popup; state values
                // other than 1, 2 and 3 change nothing.
                BetBucketTabElement.curStatus           = PVP_STATUS.BATTLE;
                BetBucketTabElement.pvpTime             = 0;
                BetBucketTabElement.isUpdate            = true;
                UIManager.Show<PvpPopUpBattleWindow>();
            }
        }//end func

        //----------------------------------------------------------
        /// <summary>
        /// 扫荡副本回复
        /// </summary>
        public static void PlayAutoMissionRsp(EventParams runParams, params object[] parameters)
        {
            // Entry 1, the return code, is also read, so the reply carries the target mission id
            // followed by the code.
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 desMissionId = Convert.ToInt16(parameters[0]);
            Int16 retCode      = Convert.ToInt16(parameters[1]);
            switch ((ErrorNoDefs)retCode)
            {
                case ErrorNoDefs.eEN_NoError:
                    MissionBattleData battleData;
                    // An unknown mission id stops here without a tip.
                    if (!ChapterCfgHelper.Instance.missiondataList.TryGetValue(desMissionId, out battleData))
                    {
                        return;
                    }

                    BattleCfgData battleCfg         = ChapterCfgHelper.Instance.battleList[battleData.battle_index];
                    MissionRecord missionRecord     = null;
                    // Pass counts change only when a record for the battle already exists; with no
                    // record, nothing is counted.
                    if (World.Instance.RealLocalPlayer.FullPlayerData.mission_track_.mission_data_.TryGetValue(battleData.battle_no_, out missionRecord))
                    {
                        switch (battleData.types_)
                        {
                            case BattleLevelTypes.NORMAL:
                                {
                                    // The local count only rises while it is below the configured
                                    // limit: with normal_pass_times_ at 3, a count of 2 becomes 3,
                                    // and a further reply at 3 returns with no change.
                                    if(missionRecord.general_pass_times_ >= battleCfg.normal_pass_times_)
                                    {
                                        //次数已满，无法继续扫荡
                                        return;
                                    }                                    
                                    missionRecord.general_pass_times_++;
                                }
                                break;
                            case BattleLevelTypes.ELITE:
                                {
                                    if (missionRecord.elite_pass_times_ >= battleCfg.elite_pass_times_)
                                    {
                                        //次数已满，无法继续扫荡
                                        return;
                                    }                                    
                                    // Elite missions follow the same rule against
                                    // elite_pass_times_; other level types leave the record as it
                                    // is.
                                    missionRecord.elite_pass_times_++;
                                }
                                break;
                        }
                    }
                    break;
                default:
                    // Every failure code shares this tip.
                    FlyTipsWindow.PushFlyTips("副本次数或体力不足，无法扫荡");
                    break;
            }
        }//end func

        /// <summary>
        /// 进入副本回复
        /// </summary>
        public static void MissionEnterStageRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int32 enterType = Convert.ToInt32(parameters[0]);
            Int16 retCode   = Convert.ToInt16(parameters[1]);
            // Success is silent; failures are only logged with the enter type and code.
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                return;
            }
            DebugHelper.Log("关卡进入阶段失败:" + enterType + ",代码:" + retCode);
        }

        /// <summary>
        /// 进入副本结算回复
        /// </summary>
        public static void MissionCompletedRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {   
                return;
            }

            // The wait panel closes before the code check; success needs no further step here.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                return;
            }
            DebugHelper.Log("关卡进入阶段失败:代码:" + retCode);
        }

        /// <summary>
        /// 关卡银币奖励选择回复
        /// </summary>
        public static void SelectMissionRewardRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);
            // Success is silent; failure is only logged.
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                return;
            }
            DebugHelper.Log("关卡银币奖励选择失败:代码:" + retCode);
        }

        /// <summary>
        /// 关卡金币奖励选择回复
        /// </summary>
        public static void SelectMissionRewardGoldRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 retCode = Convert.ToInt16(parameters[0]);
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                return;
            }
            DebugHelper.Log("关卡金币奖励选择失败:代码:" + retCode);
        }

        /// <summary>
        /// 副本复活
        /// </summary>
        public static void RespawnRsp(EventParams runParams, params object[] parameters)
        {
            // Three entries: dungeon revive count, senior revive count and return code.
            if (parameters.Length < 3)
            {
                return;
            }

            // Closed first, so a failed respawn also removes the wait panel.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);

            Int16 dungeonReviveTimes    = Convert.ToInt16(parameters[0]);
            Int16 seniorTimes           = Convert.ToInt16(parameters[1]);
            Int16 retCode               = Convert.ToInt16(parameters[2]);
            if (retCode != (Int16)ErrorNoDefs.eEN_NoError)
            {
                FlyTipsWindow.PushFlyTips("复活失败:代码:"+retCode);
                return;
            }

            GameSceneBase gameScene = World.Instance.GameScene;
            // The scene's respawn counter rises only on success.
            ++gameScene.EventCounter.RespawnTimes;

            LocalPlayer localPlayer = World.Instance.RealLocalPlayer;

            UIManager.Hide<ReliveWindow>();
            
            // Servants respawn only when the revive count is 0, so the RespawnTypes passed below
            // is always the value 0 cast to that enum.
            if (dungeonReviveTimes == 0)
            {               
                ServantBagData servantContainer = localPlayer.FullPlayerData.servant_bag_data_;
                Map<SByte, ServantRune> fightMap = servantContainer.fight_servant_guid_;
                fightMap.Begin();
                while (fightMap.Next())
                {
                    // A fighting servant missing from the scene is skipped; the others respawn
                    // with the senior count cast to RespawnRecoveryTypes.
                    LocalServant creature = gameScene.GetLocalServant(fightMap.Value.guid_);
                    if (creature == null)
                    {
                        continue;
                    }
                    gameScene.OnCreatureRespawn(creature, (RespawnTypes)dungeonReviveTimes, (RespawnRecoveryTypes)seniorTimes);
                }

				// After the loop, the switch cooldown is flushed and the all-dead flag is cleared;
				// UnsafeHUDWindow is then told if it exists.
				localPlayer.FlushSwitchCD();
				localPlayer.IsAllServantDie = false;
                UnsafeHUDWindow unsafeHUD = UIManager.Window<UnsafeHUDWindow>();
                if (unsafeHUD != null)
                {
                    unsafeHUD.OnReviveServant();
                }
            }

            // This check is separate from the branch above: the achievement fires when the revive
            // count equals the preset maximum, whether or not servants respawned in this reply.
            if (dungeonReviveTimes == DungeonPresetDataHelper.Instance.max_count_for_revived_by_god_.preset_value_)
            {
                gameScene.GotAchievement(AchievementTypes.eAT_DieTwice);
            }
        }

        /// <summary>
        /// 副本失败
        /// </summary>
        public static void MissionFailedRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            // Only the wait panel and a tip; no entry is read beyond the length check.
            World.Instance.CurrentScene.ShowWaitRspPanel(false);
            FlyTipsWindow.PushFlyTips("关卡失败！");
            
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// 活动初始化完成
        /// </summary>
        public static void ActivityNotifyInit(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            Int16 activitId = Convert.ToInt16(parameters[0]);

            // A type test replaces a direct cast, so outside an activity scene the reply is
            // dropped without an error.
            if (!(World.Instance.GameScene is ActivityScene))
            {
                return;
            }
            ActivityScene actScene = (ActivityScene)World.Instance.GameScene;
            DebugHelper.Log("初始化活动:" + activitId);

            actScene.InitActivity(activitId);
        }//end func
        //--------------------------------------------------------------------
        /// <summary>
        /// 开启游戏功能
        /// </summary>
        public static void OnEnableGameFunction(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            sbyte functionType = Convert.ToSByte(parameters[0]);
            // The sbyte is cast to GameFunctionTypes and always enabled; this reply never disables
            // a function.
            LocalPlayer LocalPlayer = World.Instance.GameScene.GetRealLocalPlayer();
            LocalPlayer.SwitchGameFunction((GameFunctionTypes)functionType, true);
        }

        /// <summary>
        /// 通行证领取返回
        /// </summary>
        public static void GetBattlePassRewardRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 3)
            {
                return;
            }

            // Three entries: return code, reward tier index and chapter number.
            Int16   retCode         = Convert.ToInt16(parameters[0]);
            // 奖励档次
            sbyte   battlePassIdx   = Convert.ToSByte(parameters[1]);
            // 领取的章节
            sbyte   parentMissionNo = Convert.ToSByte(parameters[2]);
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                LocalPlayer player = World.Instance.GameScene.GetRealLocalPlayer();
                MissionRecord record;
                // Each tier is one bit in battle_pass_reward_: a stored 1 with tier 2 ORs in 1 <<
                // 2 = 4 and becomes 5, and bits already set stay set. Convert.ToSByte throws above
                // 127, so the combined bits must stay within indexes 0 to 6.
                if (player.FullPlayerData.mission_track_.mission_data_.TryGetValue(parentMissionNo, out record))
                {
                    // 设置通行证领取状态
                    record.battle_pass_reward_ = Convert.ToSByte((Byte)record.battle_pass_reward_ | Convert.ToByte(1 << battlePassIdx));
                    // The dirty flag is raised only when the chapter record exists.
                    DataProvider.LocalPlayerDataMgr.MissionDataDirty = true;
                }
            }
        }

        #region 首通关卡
        /// <summary>
        /// 首通关卡
        /// </summary>
        public static void FirstPassMission(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }

            Int16 missionID = Convert.ToInt16(parameters[0]);
            // The mission id is stored even outside a fight scene; the log below is sent only from
            // a FightScene.
            DataProvider.EnvDataMgr.firstPassID = missionID;

            if (!(World.Instance.CurrentScene is FightScene))
            {
                return;
            }
            FightScene fightScene       = (FightScene)World.Instance.CurrentScene;
            LocalPlayer localPlayer     = World.Instance.RealLocalPlayer;
            FullPlayerInfo fullData     = localPlayer.FullPlayerData;
            // The fight point and its maximum come from CalcFunctionHelper. They are sent to
            // LogFirstPassMission with the scene number, player level and dead servant count,
            // followed by an empty final argument.
            Int32 fightPoint            = CalcFunctionHelper.Instance.GetPlayerFightPoint(fullData, localPlayer.TotalAssistAttrs);
            Int32 maxFightPoint         = CalcFunctionHelper.Instance.MaxFightPoint;
            Int16 deadCount             = fightScene.GetLocalServantDeadCount();
            GameServer.Instance.LogFirstPassMission(fightScene.GetSceneNo(), fullData.level_, fightPoint, maxFightPoint, deadCount, "");
        }
        #endregion


    }
}
