/*
 * Handles task replies and server pushes for four kinds of task: main, daily, achievement and the
 * emperor road. Unlike most other handlers in RpcHandlerPool, these take the player from
 * runParams.self, cast to LocalPlayer. Update and Set pushes pass a task type and finish count to
 * the matching LocalPlayer method and raise that kind's dirty flag on
 * World.Instance.RealLocalPlayer's PlayerDataComponent. Deliver replies call the matching
 * LocalPlayer method and then OnTaskStateChange, which raises the flag, refreshes
 * UseableDataManager tags and raises the complete-quest guide before notifying GuideManager.
 */
using System;
using GameData;
using GameObj;
using GameObj.Configs;
using UserInterface;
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
        public static void InitTaskRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(ObtainTaskRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(DeliverTaskRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(UpdateTaskTrackData)));
            pool.Add(new EventCallType(new SharedEventExecute(SetTaskTrackData)));

            pool.Add(new EventCallType(new SharedEventExecute(UpdateDailyTaskTrackData)));
            pool.Add(new EventCallType(new SharedEventExecute(SetDailyTaskTrackData)));
            pool.Add(new EventCallType(new SharedEventExecute(DeliverDailyTaskRsp)));

            pool.Add(new EventCallType(new SharedEventExecute(UpdateAchievementTrackData)));
            pool.Add(new EventCallType(new SharedEventExecute(SetAchievementTrackData)));
            pool.Add(new EventCallType(new SharedEventExecute(DeliverDeliverAchievementRsp)));

            pool.Add(new EventCallType(new SharedEventExecute(UpdateEmperorTaskTrackData)));
            pool.Add(new EventCallType(new SharedEventExecute(SetEmperorTaskTrackData)));
            pool.Add(new EventCallType(new SharedEventExecute(DeliverEmperorTaskRsp)));
        }


        //-------------------------------------------------------------------
        /// <summary>
        /// 接受任务回复
        /// </summary>
        public static void ObtainTaskRsp(EventParams runParams, params object[] parameters)
        {
            // Two entries: task id and return code.
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int16 taskId    = Convert.ToInt16(parameters[0]);
            Int16 retCode   = Convert.ToInt16(parameters[1]);
            //正确的情况下返回消息 请求成功
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            // runParams.self is cast directly to LocalPlayer above, so each reply in this file
            // needs a LocalPlayer as its event owner.
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                localPlayer.OnObtainTask(taskId);
                // After the task is recorded, the player's current scene is also told about it
                // with the same id.
                localPlayer.CurrScene.OnTaskComplete(localPlayer,taskId);
            }
        }//end func

        //-------------------------------------------------------------------
        /// <summary>
        /// 提交任务回复
        /// </summary>
        public static void DeliverTaskRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int16 taskId    = Convert.ToInt16(parameters[0]);
            Int16 retCode   = Convert.ToInt16(parameters[1]);
            //正确的情况下返回消息 请求成功
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                localPlayer.OnDeliverTask(taskId);
                // The main-task path raises its dirty flag and guide but refreshes no
                // UseableDataManager tag.
                OnTaskStateChange(TaskTypes.eTT_MainTask, localPlayer);
            }
        }//end func

        /// <summary>
        /// 服务器推送的更新任务数据
        /// </summary>
        public static void UpdateTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type      = Convert.ToInt64(parameters[0]);
            // The type is Int64 and the count Int32; both pass unchanged to the player.
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateTaskTrackData(type, finishCnt);
            // The flag lives on World.Instance.RealLocalPlayer, not on the player taken from
            // runParams.
            World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true;
        }//end func

        /// <summary>
        /// 服务器推送的设置任务数据
        /// </summary>
        public static void SetTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type      = Convert.ToInt64(parameters[0]);
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            // Same steps as UpdateTaskTrackData but through SetTaskTrackData; both raise
            // MainTaskDirty.
            localPlayer.SetTaskTrackData(type, finishCnt);
            World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true;
        }//end func
        //--------------------------------------------------------------------
        /// <summary>
        /// 服务器推送的更新任务数据
        /// </summary>
        public static void UpdateDailyTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type      = Convert.ToInt64(parameters[0]);
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateDailyTaskTrackData(type, finishCnt);
            // Daily pushes raise DailyTaskDirty.
            World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true;
        }//end func

        /// <summary>
        /// 服务器推送的设置任务数据
        /// </summary>
        public static void SetDailyTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type      = Convert.ToInt64(parameters[0]);
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.SetDailyTaskTrackData(type, finishCnt);
            World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true;
        }//end func
        //-------------------------------------------------------------------
        /// <summary>
        /// 提交任务回复
        /// </summary>
        public static void DeliverDailyTaskRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int16 taskId    = Convert.ToInt16(parameters[0]);
            Int16 retCode   = Convert.ToInt16(parameters[1]);
            //正确的情况下返回消息 请求成功
            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            if (retCode == (Int16)ErrorNoDefs.eEN_NoError)
            {
                localPlayer.OnDeliverDailyTask(taskId);
                // Daily delivery goes through OnTaskStateChange, which raises DailyTaskDirty again
                // and refreshes the daily tag.
                OnTaskStateChange(TaskTypes.eTT_DailyQuest, localPlayer);
            }
        }//end func
        //--------------------------------------------------------------------
        /// <summary>
        /// 服务器推送的更新任务数据
        /// </summary>
        public static void UpdateAchievementTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type      = Convert.ToInt64(parameters[0]);
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateAchievementTrackData(type, finishCnt);
            // Achievement pushes raise AchievementTaskDirty.
            World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;
        }//end func

        /// <summary>
        /// 服务器推送的设置任务数据
        /// </summary>
        public static void SetAchievementTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type      = Convert.ToInt64(parameters[0]);
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.SetAchievementTrackData(type, finishCnt);
            World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;
        }//end func

        public static void DeliverDeliverAchievementRsp(EventParams runParams, params object[] parameters)
        {
            // No return code is sent: any reply with a task id counts as a delivered achievement.
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 taskId = Convert.ToInt16(parameters[0]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.OnDeliverAchievement(taskId);
            OnTaskStateChange(TaskTypes.eTT_Achievement, localPlayer);
        }
        #region 帝皇之路
        public static void UpdateEmperorTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type = Convert.ToInt64(parameters[0]);
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.UpdateEmperotTaskTrackData(type, finishCnt);
            // Emperor pushes go through the Emperot-named player methods and raise
            // EmperorTaskDirty.
            World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true;
        }//end func


        public static void SetEmperorTaskTrackData(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 2)
            {
                return;
            }

            //开始转换参数
            Int64 type = Convert.ToInt64(parameters[0]);
            Int32 finishCnt = Convert.ToInt32(parameters[1]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.SetEmperotTaskTrackData(type, finishCnt);
            World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true;
        }//end func

        public static void DeliverEmperorTaskRsp(EventParams runParams, params object[] parameters)
        {
            // Like the achievement reply, this has no return code; a task id alone marks delivery.
            if (parameters.Length < 1)
            {
                return;
            }

            //开始转换参数
            Int16 taskId = Convert.ToInt16(parameters[0]);

            LocalPlayer localPlayer = (LocalPlayer)runParams.self;
            localPlayer.OnDeliverEmperotTask(taskId);
            OnTaskStateChange(TaskTypes.eTT_Emperor, localPlayer);
        }
        #endregion

        #region 开关状态改变
        /// <summary>
        /// The switch raises the dirty flag for each kind. The main task refreshes no tag, and the
        /// emperor case refreshes its tag before raising its flag. Every listed kind raises the
        /// GCT_COMPLETE_QUEST guide.
        /// </summary>
        protected static void OnTaskStateChange(TaskTypes type, LocalPlayer localPlayer)
        {
            switch(type)
            {
                case TaskTypes.eTT_Achievement://成就任务
                    World.Instance.RealLocalPlayer.PlayerDataComponent.AchievementTaskDirty = true;
                    UseableDataManager.Instance.RefreshAchievementTaskTag(localPlayer);
                    UserInterface.Windows.GuideManager.Instance.RaiseGuide(GuideConditionTypes.GCT_COMPLETE_QUEST);
                    break;
                case TaskTypes.eTT_DailyQuest://日常任务
                    World.Instance.RealLocalPlayer.PlayerDataComponent.DailyTaskDirty = true;
                    UseableDataManager.Instance.RefreshDailyTaskTag(localPlayer);
                    UserInterface.Windows.GuideManager.Instance.RaiseGuide(GuideConditionTypes.GCT_COMPLETE_QUEST);
                    break;
                case TaskTypes.eTT_Emperor://帝皇之路
                    UseableDataManager.Instance.RefreshEmperorTaskTag(localPlayer);
                    World.Instance.RealLocalPlayer.PlayerDataComponent.EmperorTaskDirty = true;
                    UserInterface.Windows.GuideManager.Instance.RaiseGuide(GuideConditionTypes.GCT_COMPLETE_QUEST);
                    break;
                case TaskTypes.eTT_MainTask:
                    World.Instance.RealLocalPlayer.PlayerDataComponent.MainTaskDirty = true;
                    UserInterface.Windows.GuideManager.Instance.RaiseGuide(GuideConditionTypes.GCT_COMPLETE_QUEST);
                    break;
            }
            // Runs after the switch for every type, including any type with no case.
            UserInterface.Windows.GuideManager.Instance.OnTaskStateChange();
        }
        #endregion
    }
}
