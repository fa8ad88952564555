// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The answers to the growth calls: task deliveries, a servant's skill level-up and training, a
// talent's level-up and replacement, an equipment's strengthen, star-up and fusion, a servant's
// promotion and energy transfer. They match and answer from the kept state; no game logic.
using System;
using System.Collections.Generic;
using GameCommon;
using GameCommon.Serialize;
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
            rpcHandlers["EquipStrengthen"] = OnEquipStrengthen;
            rpcHandlers["EquipUpStar"] = OnEquipUpStar;
            rpcHandlers["EquipMix"] = OnEquipMix;
            rpcHandlers["ServantGradeLevelUp"] = OnServantGradeLevelUp;
            rpcHandlers["ServantTransPower"] = OnServantTransPower;
        }

        /// <summary>
        /// Promotes a servant (guid): one of the kept bag gets a grade more, answered
        /// ServantGradeLevelUpRsp (result code).
        /// </summary>
        private void OnServantGradeLevelUp(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            ServantItemData servant;
            if (!session.player.servant_bag_data_.items_.TryGetValue(guid, out servant))
            {
                Log("no servant " + guid + " to promote");
                SendRpc(link, "ServantGradeLevelUpRsp", RESULT_NO_SERVANT);
                return;
            }
            servant.grade_++;
            Log("servant " + guid + " promoted to grade " + servant.grade_);
            PushServant(link, servant);
            SendRpc(link, "ServantGradeLevelUpRsp", (int)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// Transfers a servant's energy to another (heir guid, source guid, kind): answered
        /// ServantTransPowerRsp (result code), eEN_TransPowerServantStatusError unless both are of
        /// the kept bag and the source rests (status 0).
        /// </summary>
        private void OnServantTransPower(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 3)
            {
                return;
            }
            long heir = Convert.ToInt64(parameters[0]);
            long source = Convert.ToInt64(parameters[1]);
            ServantItemData sourceData;
            bool ok = session.player.servant_bag_data_.items_.ContainsKey(heir) && session.player.servant_bag_data_.items_.TryGetValue(source, out sourceData) && sourceData.status_ == 0;
            Log("energy transfer " + Convert.ToInt32(parameters[2]) + " from servant " + source + " to " + heir + (ok ? "" : " refused"));
            SendRpc(link, "ServantTransPowerRsp", (int)(ok ? ErrorNoDefs.eEN_NoError : ErrorNoDefs.eEN_TransPowerServantStatusError));
        }

        /// <summary>The keys of an equipment's extra attributes: strengthen level, stars, quality.</summary>
        private const sbyte EX_STRENGTHEN = 0, EX_STAR = 1, EX_QUALITY = 2;

        /// <summary>
        /// Strengthens an equipment (guid, owner): one kept in the bag or worn gets a strengthen
        /// level more, answered EquipStrengthenRsp (guid, levels gained, result code).
        /// </summary>
        private void OnEquipStrengthen(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            ItemDataBase equip = FindEquip(session.player, guid);
            if (equip == null)
            {
                Log("no equipment " + guid + " to strengthen");
                SendRpc(link, "EquipStrengthenRsp", guid, (short)0, (short)ErrorNoDefs.eEN_NoEquipCfgData);
                return;
            }
            short level = RaiseExAttr(equip, EX_STRENGTHEN);
            Log("equipment " + guid + " strengthened to " + level);
            PushEquip(link, session.player, equip, DataChangeReasons.EQUIP_STRENGTHEN);
            SendRpc(link, "EquipStrengthenRsp", guid, (short)1, (short)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// Raises an equipment's stars (guid, owner, the guids of the equipment it uses up): the
        /// used ones leave the kept bag and it gets a star more, answered EquipUpStarRsp (guid,
        /// result code); a used one the bag doesn't hold is eEN_ItemCntNotEnough.
        /// </summary>
        private void OnEquipUpStar(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 3)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            List<long> used = new List<long>();
            foreach (object one in (VarParamList)parameters[2])
            {
                used.Add(Convert.ToInt64(one));
            }
            ErrorNoDefs result = UseUp(link, session.player, guid, used, EX_STAR, ErrorNoDefs.eEN_ItemCntNotEnough, DataChangeReasons.EQUIP_UPSTAR);
            SendRpc(link, "EquipUpStarRsp", guid, (short)result);
        }

        /// <summary>
        /// Fuses five equipment into one (guid, owner, five guids): the five leave the kept bag and
        /// it gets a quality more, answered EquipMixRsp (guid, result code); one the bag doesn't
        /// hold is eEN_EquipMixEquipNotFound.
        /// </summary>
        private void OnEquipMix(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 7)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            List<long> used = new List<long>();
            for (int i = 2; i < 7; ++i)
            {
                used.Add(Convert.ToInt64(parameters[i]));
            }
            ErrorNoDefs result = UseUp(link, session.player, guid, used, EX_QUALITY, ErrorNoDefs.eEN_EquipMixEquipNotFound, DataChangeReasons.EQUIP_MIX);
            SendRpc(link, "EquipMixRsp", guid, (short)result);
        }

        private ErrorNoDefs UseUp(Link link, FullPlayerInfo player, long guid, List<long> used, sbyte raised, ErrorNoDefs missing, DataChangeReasons reason)
        {
            ItemDataBase equip = FindEquip(player, guid);
            if (equip == null || used.Contains(guid) || used.Exists(one => !player.bag_data_.items_.ContainsKey(one)))
            {
                Log("equipment " + guid + " can't use up " + string.Join(",", used));
                return equip == null ? ErrorNoDefs.eEN_NoEquipCfgData : missing;
            }
            foreach (long one in used)
            {
                player.bag_data_.items_.Remove(one);
            }
            short value = RaiseExAttr(equip, raised);
            Log("equipment " + guid + " used up " + string.Join(",", used) + ", extra attribute " + raised + " now " + value);
            PushEquip(link, player, equip, reason);
            return ErrorNoDefs.eEN_NoError;
        }

        /// <summary>
        /// Pushes a changed equipment of the bag (MsgMiscBagDataChangeGC), or the servant wearing it
        /// (MsgMiscServantDataChangeGC).
        /// </summary>
        private void PushEquip(Link link, FullPlayerInfo player, ItemDataBase equip, DataChangeReasons reason)
        {
            if (player.bag_data_.items_.ContainsKey(equip.guid_))
            {
                MsgMiscBagDataChangeGC bag = new MsgMiscBagDataChangeGC();
                bag.body_.reason_ = (sbyte)reason;
                bag.body_.changes_[equip.guid_] = new ItemDataBase(equip);
                link.Send(bag);
                return;
            }
            foreach (ServantItemData servant in player.servant_bag_data_.items_.Values)
            {
                foreach (ItemDataBase worn in servant.equips_.Values)
                {
                    if (worn == equip)
                    {
                        PushServant(link, servant);
                    }
                }
            }
        }

        /// <summary>Pushes a changed servant of the bag (MsgMiscServantDataChangeGC).</summary>
        private void PushServant(Link link, ServantItemData servant)
        {
            MsgMiscServantDataChangeGC push = new MsgMiscServantDataChangeGC();
            push.body_.changes_[servant.guid_] = new ServantItemData(servant);
            link.Send(push);
        }

        private static short RaiseExAttr(ItemDataBase equip, sbyte key)
        {
            short value = 0;
            equip.ex_attrs_.TryGetValue(key, out value);
            equip.ex_attrs_[key] = ++value;
            return value;
        }

        private static ItemDataBase FindEquip(FullPlayerInfo player, long guid)
        {
            ItemDataBase item;
            if (player.bag_data_.items_.TryGetValue(guid, out item))
            {
                return item;
            }
            foreach (ServantItemData servant in player.servant_bag_data_.items_.Values)
            {
                foreach (ItemDataBase equip in servant.equips_.Values)
                {
                    if (equip.guid_ == guid)
                    {
                        return equip;
                    }
                }
            }
            return null;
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
