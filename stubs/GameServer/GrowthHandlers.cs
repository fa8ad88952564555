// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The answers to the growth calls: task deliveries, a servant's skill level-up and training, a
// talent's level-up and replacement. They match and answer from the kept state; no game logic.
using System;
using Thrift.Transport;
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The result code of a daily task delivered before it is finished.</summary>
        public const int RESULT_TASK_NOT_FINISHED = 1;

        /// <summary>The result code of a call about a servant the bag doesn't hold.</summary>
        public const int RESULT_NO_SERVANT = 2;

        /// <summary>The result code of a talent level-up of a talent the role doesn't have.</summary>
        public const int RESULT_NO_TALENT = 3;

        private void RegisterGrowthHandlers()
        {
            rpcHandlers["DeliverEmperorTask"] = OnDeliverEmperorTask;
            rpcHandlers["DeliverDailyTask"] = OnDeliverDailyTask;
            rpcHandlers["DeliverAchievement"] = OnDeliverAchievement;
            rpcHandlers["ServantLevelUpSkill"] = OnServantLevelUpSkill;
            rpcHandlers["ServantTrain"] = OnServantTrain;
            rpcHandlers["ServantReSetTrain"] = OnServantReSetTrain;
            rpcHandlers["ReplaceTalent"] = OnReplaceTalent;
            handlers[MsgMiscTalentLevelUpInfo.opCode] = OnTalentLevelUp;
        }

        /// <summary>
        /// Delivers a finished emperor task (id): the kept role moves it to its delivered ones and
        /// is answered DeliverEmperorTaskRsp (id). A task not finished is not answered.
        /// </summary>
        private void OnDeliverEmperorTask(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            short taskID = Convert.ToInt16(parameters[0]);
            if (Deliver(session.player.emperor_task_datas_, taskID))
            {
                SendRpc(link, "DeliverEmperorTaskRsp", taskID);
            }
        }

        /// <summary>
        /// Delivers a finished daily task (id), answered DeliverDailyTaskRsp (id, result code).
        /// </summary>
        private void OnDeliverDailyTask(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            short taskID = Convert.ToInt16(parameters[0]);
            bool done = Deliver(session.player.daily_task_datas_, taskID);
            SendRpc(link, "DeliverDailyTaskRsp", taskID, (short)(done ? RESULT_OK : RESULT_TASK_NOT_FINISHED));
        }

        /// <summary>
        /// Delivers a finished achievement (id), answered DeliverDeliverAchievementRsp (id). One not
        /// finished is not answered.
        /// </summary>
        private void OnDeliverAchievement(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            short taskID = Convert.ToInt16(parameters[0]);
            if (Deliver(session.player.achievement_datas_, taskID))
            {
                SendRpc(link, "DeliverDeliverAchievementRsp", taskID);
            }
        }

        /// <summary>
        /// Levels a servant's skills up (servant guid, coin flag): answered ServantLevelUpSkillRsp
        /// (guid, result code), the result OK for a servant of the kept bag.
        /// </summary>
        private void OnServantLevelUpSkill(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            bool known = session.player.servant_bag_data_.items_.ContainsKey(guid);
            Log("skill level-up of servant " + guid + (known ? "" : " (not in the bag)"));
            SendRpc(link, "ServantLevelUpSkillRsp", guid, (short)(known ? RESULT_OK : RESULT_NO_SERVANT));
        }

        /// <summary>
        /// Trains an attribute of a servant (guid, type, double): answered ServantTrainRsp (0, result
        /// code), OK for a servant of the kept bag.
        /// </summary>
        private void OnServantTrain(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            int type = Convert.ToInt32(parameters[1]);
            bool known = session.player.servant_bag_data_.items_.ContainsKey(guid);
            Log("train " + type + " of servant " + guid + (known ? "" : " (not in the bag)"));
            SendRpc(link, "ServantTrainRsp", 0, (short)(known ? RESULT_OK : RESULT_NO_SERVANT));
        }

        /// <summary>
        /// Resets the training of an attribute of a servant (guid, type): answered
        /// ServantReSetTrainRsp (guid, result code), OK for a servant of the kept bag.
        /// </summary>
        private void OnServantReSetTrain(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            int type = Convert.ToInt32(parameters[1]);
            bool known = session.player.servant_bag_data_.items_.ContainsKey(guid);
            Log("training reset " + type + " of servant " + guid + (known ? "" : " (not in the bag)"));
            SendRpc(link, "ServantReSetTrainRsp", guid, (short)(known ? RESULT_OK : RESULT_NO_SERVANT));
        }

        /// <summary>
        /// Levels a talent up by eating others (MsgMiscTalentLevelUpInfo): answered TalentLevelUpRsp
        /// (result code), OK when the talent is one of the kept bag's or a kept servant's.
        /// </summary>
        private void OnTalentLevelUp(Link link, TMemoryBufferEx buf)
        {
            TalentLevelUpInfo info = Get<MsgMiscTalentLevelUpInfo>(buf).body_;
            Session session = link.session;
            if (session == null || session.player == null)
            {
                return;
            }
            bool known = FindTalent(session.player, info.talent_.guid_);
            Log("talent level-up of " + info.talent_.guid_ + " eating " + info.need_talents_.Count + (known ? "" : " (unknown)"));
            SendRpc(link, "TalentLevelUpRsp", known ? RESULT_OK : RESULT_NO_TALENT);
        }

        /// <summary>
        /// Puts a talent into a servant's slot (owner, guid, servant, slot): only logged, as no
        /// reply of the game reads its answer.
        /// </summary>
        private void OnReplaceTalent(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 4)
            {
                return;
            }
            Log("talent " + Convert.ToInt64(parameters[1]) + " replaces slot " + Convert.ToSByte(parameters[3]) + " of servant " + Convert.ToInt64(parameters[2]));
        }

        private static bool FindTalent(FullPlayerInfo player, long guid)
        {
            if (player.bag_data_.items_.ContainsKey(guid))
            {
                return true;
            }
            foreach (ServantItemData servant in player.servant_bag_data_.items_.Values)
            {
                foreach (ItemDataBase talent in servant.talents_.learned_talents_.Values)
                {
                    if (talent.guid_ == guid)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>The task is finished (state 1): it leaves the obtained ones for the delivered list.</summary>
        private bool Deliver(TaskInfo tasks, short taskID)
        {
            TaskStateInfo task;
            if (!tasks.task_states_.TryGetValue(taskID, out task) || task.state_ != 1)
            {
                Log("task " + taskID + " is not finished");
                return false;
            }
            tasks.task_states_.Remove(taskID);
            tasks.delivered_.Add(taskID);
            Log("task " + taskID + " delivered");
            return true;
        }
    }
}
