// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The answers to the growth calls: task deliveries, a servant's skill level-up and training, a
// talent's level-up and replacement, an equipment's strengthen, star-up and fusion, a servant's
// promotion and energy transfer. Each takes the cost its window shows from the kept role (the
// game's tables price it), refuses what can't be paid, applies the change and pushes it.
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

        /// <summary>The game's tables the growth calls are priced and rewarded by.</summary>
        private readonly SkillLearnCfg skillLearnCfg = new SkillLearnCfg();
        private readonly LevelExpCfg levelExpCfg = new LevelExpCfg();
        private readonly TaskCfg taskCfg = new TaskCfg();
        private readonly EquipStarUpCfg starUpCfg = new EquipStarUpCfg();

        private void RegisterGrowthHandlers()
        {
            LoadTable(skillLearnCfg, "DataConfig/SkillLearnCfg");
            LoadTable(levelExpCfg, "DataConfig/LevelExpCfg");
            LoadTable(taskCfg, "DataConfig/TaskCfg");
            LoadTable(starUpCfg, "DataConfig/EquipStarUpCfg");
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
        /// Promotes a servant (guid) of the kept bag a grade, paid as CreaturePromoteTemplate prices
        /// it: breakthrough_const_^grade x its class's expend_covenant_ souls (rounded) of its
        /// class's covenant and servant_grade_silver_cost_base_ x (grade + 1)^2 silver; answered
        /// ServantGradeLevelUpRsp (result code), eEN_MoneEnoughForPromote when either is short or
        /// the grade is the highest.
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
            ServantMiscCfg misc = servantCfg.servant_misc_cfg_;
            int souls = (int)(Math.Pow(misc.breakthrough_const_, servant.grade_) * servantCfg.attr_base_cfgs_[servant.class_id_].expend_covenant_ + 0.5);
            long silver = (long)(misc.servant_grade_silver_cost_base_ * (float)Math.Pow(servant.grade_ + 1, 2));
            int held = 0;
            session.player.servant_bag_data_.covenant_.TryGetValue(servant.class_id_, out held);
            if (servant.grade_ >= misc.max_servant_grade_ || held < souls || session.player.silver_money_ < silver)
            {
                Log("promotion of servant " + guid + " refused: " + souls + " souls of " + held + ", " + silver + " silver of " + session.player.silver_money_);
                SendRpc(link, "ServantGradeLevelUpRsp", (int)ErrorNoDefs.eEN_MoneEnoughForPromote);
                return;
            }
            session.player.servant_bag_data_.covenant_[servant.class_id_] = held - souls;
            session.player.silver_money_ -= silver;
            servant.grade_++;
            Log("servant " + guid + " promoted to grade " + servant.grade_ + " for " + souls + " souls and " + silver + " silver");
            PushServant(link, session.player, servant);
            SendRpc(link, "ServantGradeLevelUpRsp", (int)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// Transfers a resting servant's energy to another (heir guid, source guid, kind), as
        /// CreatureTransEnergyTemplate previews it: one of the kind's item is taken; the heir gains
        /// the kind's per[0] percent of the source's experience (its level held to the player
        /// level's servant_level_up_limit_); the role gets back per[1] percent of the gold its
        /// strengthened trains cost, per[2] percent of the train items of all its trains and per[3]
        /// percent of the train items its skills' levels cost (1+...+(L-1) times need_item_count_);
        /// the source goes back to level 1, its skills to level 1 and its trains to none. Answered
        /// ServantTransPowerRsp (result code): eEN_TransPowerServantStatusError unless both are of
        /// the kept bag and the source rests (status 0), eEN_TransPowerNoItem without the item,
        /// eEN_TransPowerFailed when the heir's experience is already that of
        /// servant_float_level_ x the player's level.
        /// </summary>
        private void OnServantTransPower(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 3)
            {
                return;
            }
            FullPlayerInfo player = session.player;
            long heirGuid = Convert.ToInt64(parameters[0]);
            long sourceGuid = Convert.ToInt64(parameters[1]);
            int kind = Convert.ToInt32(parameters[2]);
            ServantItemData heir, source = null;
            ServantMiscCfg misc = servantCfg.servant_misc_cfg_;
            ErrorNoDefs result = ErrorNoDefs.eEN_NoError;
            if (!player.servant_bag_data_.items_.TryGetValue(heirGuid, out heir) || !player.servant_bag_data_.items_.TryGetValue(sourceGuid, out source) || source.status_ != (sbyte)GameCommon.ServantStatus.SERVANT_FREE || heir == source || kind < 0 || kind >= misc.servant_transpower_data.Count)
            {
                result = ErrorNoDefs.eEN_TransPowerServantStatusError;
            }
            else if (ItemCount(player, misc.servant_transpower_data[kind].item_id) < 1)
            {
                result = ErrorNoDefs.eEN_TransPowerNoItem;
            }
            else if (ServantAllExp(heir, (short)(globalCfg.servant_float_level_ * player.level_), 0) <= ServantAllExp(heir, heir.level_, heir.level_expr_))
            {
                result = ErrorNoDefs.eEN_TransPowerFailed;
            }
            if (result != ErrorNoDefs.eEN_NoError)
            {
                Log("energy transfer " + kind + " from servant " + sourceGuid + " to " + heirGuid + " refused: " + result);
                SendRpc(link, "ServantTransPowerRsp", (int)result);
                return;
            }
            List<int> per = misc.servant_transpower_data[kind].per;
            int trains = 0, strengthened = 0, skillItems = 0;
            foreach (TrainRecord record in source.train_record_.Values)
            {
                trains += record.ordinary_point_ + record.strengthen_point_;
                strengthened += record.strengthen_point_;
            }
            foreach (LearnedSkill skill in source.learned_skills_.Values)
            {
                SkillLearnCfgData learn;
                if (skillLearnCfg.learns_.TryGetValue(skill.skill_id_, out learn))
                {
                    skillItems += skill.skill_level_ * (skill.skill_level_ - 1) / 2 * learn.need_item_count_;
                }
                skill.skill_level_ = 1;
            }
            long exp = ServantAllExp(source, source.level_, source.level_expr_) * per[0] / 100;
            int gold = misc.strengthen_train_cost_ * strengthened * per[1] / 100;
            int items = misc.train_item_count_ * trains * per[2] / 100 + skillItems * per[3] / 100;
            TakeFromBag(player, misc.servant_transpower_data[kind].item_id, 1);
            player.gold_money_ += gold;
            if (items > 0)
            {
                AddToBag(player, misc.train_item_classid_, items);
            }
            long heirExp = ServantAllExp(heir, heir.level_, heir.level_expr_) + exp;
            short level = 1;
            while (levelExpCfg.data_.ContainsKey((short)(level + 1)) && ServantAllExp(heir, (short)(level + 1), 0) <= heirExp)
            {
                level++;
            }
            heir.level_ = (short)Math.Min(level, levelExpCfg.data_[player.level_].servant_level_up_limit_);
            heir.level_expr_ = heirExp - ServantAllExp(heir, heir.level_, 0);
            source.level_ = 1;
            source.level_expr_ = 0;
            source.train_record_.Clear();
            Log("energy transfer " + kind + " from servant " + sourceGuid + " to " + heirGuid + ": " + exp + " experience, level " + heir.level_ + ", " + gold + " gold and " + items + " train items back");
            PushServant(link, player, heir, source);
            SendRpc(link, "ServantTransPowerRsp", (int)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// A servant's experience in all at a level with that much of the level's own: the
        /// experience its quality needs at each level below, as LevelExpCfg gives it.
        /// </summary>
        private long ServantAllExp(ServantItemData servant, short level, long levelExp)
        {
            sbyte quality = servantCfg.attr_base_cfgs_[servant.class_id_].quality_;
            for (short i = 1; i < level; ++i)
            {
                LevelExpCfgData data;
                long need;
                if (levelExpCfg.data_.TryGetValue(i, out data) && data.servant_exp_.TryGetValue(quality, out need))
                {
                    levelExp += need;
                }
            }
            return levelExp;
        }

        /// <summary>The keys of an equipment's extra attributes: strengthen level, stars, quality.</summary>
        private const sbyte EX_STRENGTHEN = 0, EX_STAR = 1, EX_QUALITY = 2;

        /// <summary>
        /// Strengthens an equipment (guid, owner) kept in the bag or worn a level, paid in silver as
        /// EquipStrengthenTemplate prices it: strengthen_cost_ratio_ x (level + 1)^2 x
        /// 2^((add_quality_ + its quality's - blue's) / 0.2); answered EquipStrengthenRsp (guid,
        /// levels gained, result code), eEN_MoneyNotEnough when the silver is short or the level is
        /// the player level's equip_strength_level_up_limit_.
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
            short level = 0;
            equip.ex_attrs_.TryGetValue(EX_STRENGTHEN, out level);
            short quality;
            if (!equip.ex_attrs_.TryGetValue(EX_QUALITY, out quality))
            {
                quality = itemCfg.items_[equip.class_id_].quality_;
            }
            EquipCfgData cfg = itemCfg.equips_[equip.class_id_];
            double expend_factor = Math.Pow(2, (cfg.add_quality_ + quality * 0.2 - 2 * 0.2) / 0.2);
            int cost = (int)(cfg.strengthen_cost_ratio_ * Math.Pow(level + 1, 2) * expend_factor);
            if (level >= levelExpCfg.data_[session.player.level_].equip_strength_level_up_limit_ || cost > session.player.silver_money_)
            {
                Log("strengthen of equipment " + guid + " refused: level " + level + ", " + cost + " silver of " + session.player.silver_money_);
                SendRpc(link, "EquipStrengthenRsp", guid, (short)0, (short)ErrorNoDefs.eEN_MoneyNotEnough);
                return;
            }
            session.player.silver_money_ -= cost;
            level = RaiseExAttr(equip, EX_STRENGTHEN);
            Log("equipment " + guid + " strengthened to " + level + " for " + cost + " silver");
            PushEquip(link, session.player, equip, DataChangeReasons.EQUIP_STRENGTHEN);
            SendRpc(link, "EquipStrengthenRsp", guid, (short)1, (short)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// Raises an equipment's stars (guid, owner, the guids of the equipment it uses up), paid
        /// as EquipStarUpTemplate shows it: its star's expend_money silver and expend_item_num of
        /// GlobalConstCfg's star-up item (EquipStarUpCfg). The used ones leave the kept bag and it
        /// gets a star more, answered EquipUpStarRsp (guid, result code): eEN_MoneEnoughForPromote
        /// when the silver is short, eEN_ItemCntNotEnough when the items are or a used one the bag
        /// doesn't hold, eEN_EquipCanntUpStar for a star the table doesn't price.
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
            FullPlayerInfo player = session.player;
            ItemDataBase equip = FindEquip(player, guid);
            short star = 0;
            if (equip != null)
            {
                equip.ex_attrs_.TryGetValue(EX_STAR, out star);
            }
            int items = ItemCount(player, globalCfg.star_up_item_id_);
            EquipStarUpData cost;
            ErrorNoDefs result;
            if (!starUpCfg.datas_.TryGetValue(star, out cost))
            {
                result = ErrorNoDefs.eEN_EquipCanntUpStar;
            }
            else if (player.silver_money_ < cost.expend_money || items < cost.expend_item_num)
            {
                Log("star-up of equipment " + guid + " refused: " + cost.expend_money + " silver of " + player.silver_money_ + ", " + cost.expend_item_num + " of item " + globalCfg.star_up_item_id_ + " of " + items);
                result = player.silver_money_ < cost.expend_money ? ErrorNoDefs.eEN_MoneEnoughForPromote : ErrorNoDefs.eEN_ItemCntNotEnough;
            }
            else
            {
                result = UseUp(link, player, guid, used, EX_STAR, ErrorNoDefs.eEN_ItemCntNotEnough, DataChangeReasons.EQUIP_UPSTAR);
            }
            if (result == ErrorNoDefs.eEN_NoError)
            {
                player.silver_money_ -= cost.expend_money;
                TakeFromBag(player, globalCfg.star_up_item_id_, cost.expend_item_num);
            }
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
                        PushServant(link, player, servant);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes changed servants of the bag with their classes' covenant (MsgMiscServantDataChangeGC).
        /// </summary>
        private void PushServant(Link link, FullPlayerInfo player, params ServantItemData[] servants)
        {
            MsgMiscServantDataChangeGC push = new MsgMiscServantDataChangeGC();
            foreach (ServantItemData servant in servants)
            {
                push.body_.changes_[servant.guid_] = new ServantItemData(servant);
                int covenant;
                if (player.servant_bag_data_.covenant_.TryGetValue(servant.class_id_, out covenant))
                {
                    push.body_.covenant_[servant.class_id_] = covenant;
                }
            }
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
        /// Delivers a finished emperor task (id): the kept role moves it to its delivered ones, gets
        /// its TaskCfg reward and is answered DeliverEmperorTaskRsp (id). A task not finished is not
        /// answered.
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
                GiveReward(session.player, taskID);
                SendRpc(link, "DeliverEmperorTaskRsp", taskID);
            }
        }

        /// <summary>
        /// Delivers a finished daily task (id): the kept role gets its TaskCfg reward; answered
        /// DeliverDailyTaskRsp (id, result code), RESULT_TASK_NOT_FINISHED for one not finished.
        /// </summary>
        private void OnDeliverDailyTask(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            short taskID = Convert.ToInt16(parameters[0]);
            bool done = Deliver(session.player.daily_task_datas_, taskID);
            if (done)
            {
                GiveReward(session.player, taskID);
            }
            SendRpc(link, "DeliverDailyTaskRsp", taskID, (short)(done ? RESULT_OK : RESULT_TASK_NOT_FINISHED));
        }

        /// <summary>
        /// Delivers a finished achievement (id): the kept role gets its TaskCfg reward; answered
        /// DeliverDeliverAchievementRsp (id). One not finished is not answered.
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
                GiveReward(session.player, taskID);
                SendRpc(link, "DeliverDeliverAchievementRsp", taskID);
            }
        }

        /// <summary>
        /// Levels a servant's skills up (servant guid, coin flag): each of its skills with a
        /// SkillLearnCfg row goes a level up, paid in the train item (ServantMiscCfg's
        /// train_item_classid_), level x need_item_count_ a skill, as SkillPopUpWindow shows it.
        /// Answered ServantLevelUpSkillRsp (guid, result code): RESULT_NO_SERVANT for a servant the
        /// bag doesn't hold, eEN_ItemCntNotEnough when the items are short. The coin flag (the
        /// window sends 0) is not read.
        /// </summary>
        private void OnServantLevelUpSkill(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 1)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            ServantItemData servant;
            if (!session.player.servant_bag_data_.items_.TryGetValue(guid, out servant))
            {
                Log("skill level-up of servant " + guid + " (not in the bag)");
                SendRpc(link, "ServantLevelUpSkillRsp", guid, (short)RESULT_NO_SERVANT);
                return;
            }
            int item = servantCfg.servant_misc_cfg_.train_item_classid_;
            List<LearnedSkill> skills = new List<LearnedSkill>();
            int cost = 0;
            foreach (LearnedSkill skill in servant.learned_skills_.Values)
            {
                SkillLearnCfgData learn;
                if (skillLearnCfg.learns_.TryGetValue(skill.skill_id_, out learn))
                {
                    skills.Add(skill);
                    cost += skill.skill_level_ * learn.need_item_count_;
                }
            }
            if (ItemCount(session.player, item) < cost)
            {
                Log("skill level-up of servant " + guid + " refused: " + cost + " of item " + item + ", " + ItemCount(session.player, item) + " held");
                SendRpc(link, "ServantLevelUpSkillRsp", guid, (short)ErrorNoDefs.eEN_ItemCntNotEnough);
                return;
            }
            TakeFromBag(session.player, item, cost);
            skills.ForEach(skill => skill.skill_level_++);
            Log("skill level-up of servant " + guid + ": " + skills.Count + " skill(s) for " + cost + " of item " + item);
            PushServant(link, session.player, servant);
            SendRpc(link, "ServantLevelUpSkillRsp", guid, (short)RESULT_OK);
        }

        /// <summary>
        /// Trains an attribute of a servant (guid, type, strengthened): a point more of its
        /// train_record_, paid as TrainTemplate shows it, train_item_count_ of the train item, and a
        /// strengthened one strengthen_train_cost_ gold more. Answered ServantTrainRsp (0, result
        /// code): RESULT_NO_SERVANT for a servant the bag doesn't hold, eEN_PlayerTrainMaxCount once
        /// its points are its level x level_train_point_, eEN_ItemCntNotEnough or
        /// eEN_MoneyNotEnough when short.
        /// </summary>
        private void OnServantTrain(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 3)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            sbyte type = Convert.ToSByte(parameters[1]);
            bool strengthen = Convert.ToBoolean(parameters[2]);
            ServantMiscCfg misc = servantCfg.servant_misc_cfg_;
            ServantItemData servant;
            if (!session.player.servant_bag_data_.items_.TryGetValue(guid, out servant))
            {
                Log("train " + type + " of servant " + guid + " (not in the bag)");
                SendRpc(link, "ServantTrainRsp", 0, (short)RESULT_NO_SERVANT);
                return;
            }
            TrainRecord record;
            if (!servant.train_record_.TryGetValue(type, out record))
            {
                record = new TrainRecord();
            }
            ErrorNoDefs result = ErrorNoDefs.eEN_NoError;
            if (record.ordinary_point_ + record.strengthen_point_ >= servant.level_ * globalCfg.level_train_point_)
            {
                result = ErrorNoDefs.eEN_PlayerTrainMaxCount;
            }
            else if (ItemCount(session.player, misc.train_item_classid_) < misc.train_item_count_)
            {
                result = ErrorNoDefs.eEN_ItemCntNotEnough;
            }
            else if (strengthen && session.player.gold_money_ < misc.strengthen_train_cost_)
            {
                result = ErrorNoDefs.eEN_MoneyNotEnough;
            }
            if (result != ErrorNoDefs.eEN_NoError)
            {
                Log("train " + type + " of servant " + guid + " refused: " + result);
                SendRpc(link, "ServantTrainRsp", 0, (short)result);
                return;
            }
            TakeFromBag(session.player, misc.train_item_classid_, misc.train_item_count_);
            if (strengthen)
            {
                session.player.gold_money_ -= misc.strengthen_train_cost_;
                record.strengthen_point_++;
            }
            else
            {
                record.ordinary_point_++;
            }
            servant.train_record_[type] = record;
            Log("train " + type + " of servant " + guid + ": " + record.ordinary_point_ + " ordinary, " + record.strengthen_point_ + " strengthened");
            PushServant(link, session.player, servant);
            SendRpc(link, "ServantTrainRsp", 0, (short)RESULT_OK);
        }

        /// <summary>
        /// Resets the training of an attribute of a servant (guid, type) for one reset item
        /// (reset_train_item_classid_), giving back what TrainConfirmWindow shows: strengthen_train_cost_
        /// gold a strengthened point and train_item_count_ train items a point. Answered
        /// ServantReSetTrainRsp (guid, result code): RESULT_NO_SERVANT for a servant the bag doesn't
        /// hold, eEN_ItemCntNotEnough without the reset item.
        /// </summary>
        private void OnServantReSetTrain(Link link, Session session, object[] parameters)
        {
            if (session.player == null || parameters.Length < 2)
            {
                return;
            }
            long guid = Convert.ToInt64(parameters[0]);
            sbyte type = Convert.ToSByte(parameters[1]);
            ServantMiscCfg misc = servantCfg.servant_misc_cfg_;
            ServantItemData servant;
            if (!session.player.servant_bag_data_.items_.TryGetValue(guid, out servant) || ItemCount(session.player, misc.reset_train_item_classid_) < 1)
            {
                Log("training reset " + type + " of servant " + guid + " refused");
                SendRpc(link, "ServantReSetTrainRsp", guid, (short)(servant == null ? RESULT_NO_SERVANT : (int)ErrorNoDefs.eEN_ItemCntNotEnough));
                return;
            }
            TrainRecord record;
            if (!servant.train_record_.TryGetValue(type, out record))
            {
                record = new TrainRecord();
            }
            TakeFromBag(session.player, misc.reset_train_item_classid_, 1);
            session.player.gold_money_ += misc.strengthen_train_cost_ * record.strengthen_point_;
            int items = misc.train_item_count_ * (record.ordinary_point_ + record.strengthen_point_);
            if (items > 0)
            {
                AddToBag(session.player, misc.train_item_classid_, items);
            }
            servant.train_record_.Remove(type);
            Log("training reset " + type + " of servant " + guid + ": " + misc.strengthen_train_cost_ * record.strengthen_point_ + " gold and " + items + " train items back");
            PushServant(link, session.player, servant);
            SendRpc(link, "ServantReSetTrainRsp", guid, (short)RESULT_OK);
        }

        /// <summary>
        /// Levels a talent up by eating others (MsgMiscTalentLevelUpInfo): the eaten ones, talents
        /// of the kept bag worn by none, leave it and the talent (of the bag or a servant's) gets a
        /// level (its count_) for each; the bag and the servant are pushed. Answered
        /// TalentLevelUpRsp (result code): RESULT_NO_TALENT for a talent the role doesn't have,
        /// eEN_ItemCntNotEnough when none is eaten or one isn't such a talent.
        /// </summary>
        private void OnTalentLevelUp(Link link, TMemoryBufferEx buf)
        {
            TalentLevelUpInfo info = Get<MsgMiscTalentLevelUpInfo>(buf).body_;
            Session session = link.session;
            if (session == null || session.player == null)
            {
                return;
            }
            FullPlayerInfo player = session.player;
            ServantItemData owner;
            ItemDataBase talent = FindTalent(player, info.talent_.guid_, out owner);
            List<ItemDataBase> eaten = new List<ItemDataBase>();
            foreach (TalentMark mark in info.need_talents_)
            {
                ItemDataBase item;
                if (player.bag_data_.items_.TryGetValue(mark.guid_, out item) && item != talent && item.owner_guid_ == 0 && itemCfg.items_[item.class_id_].item_type_ == (sbyte)ItemTypes.ITEM_TALENT && !eaten.Contains(item))
                {
                    eaten.Add(item);
                }
            }
            if (talent == null || eaten.Count == 0 || eaten.Count != info.need_talents_.Count)
            {
                Log("talent level-up of " + info.talent_.guid_ + " eating " + info.need_talents_.Count + " refused");
                SendRpc(link, "TalentLevelUpRsp", talent == null ? RESULT_NO_TALENT : (int)ErrorNoDefs.eEN_ItemCntNotEnough);
                return;
            }
            KeptLooks before = new KeptLooks(player);
            eaten.ForEach(item => player.bag_data_.items_.Remove(item.guid_));
            talent.count_ += eaten.Count;
            Log("talent level-up of " + info.talent_.guid_ + " eating " + eaten.Count + ": level " + talent.count_);
            PushChanges(link, player, before, DataChangeReasons.TALENT_OP);
            if (owner != null)
            {
                PushServant(link, player, owner);
            }
            SendRpc(link, "TalentLevelUpRsp", RESULT_OK);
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

        /// <summary>A talent of the bag (owner null) or one a servant (owner) learned, by guid; null when none.</summary>
        private static ItemDataBase FindTalent(FullPlayerInfo player, long guid, out ServantItemData owner)
        {
            ItemDataBase item;
            owner = null;
            if (player.bag_data_.items_.TryGetValue(guid, out item))
            {
                return item;
            }
            foreach (ServantItemData servant in player.servant_bag_data_.items_.Values)
            {
                foreach (ItemDataBase talent in servant.talents_.learned_talents_.Values)
                {
                    if (talent.guid_ == guid)
                    {
                        owner = servant;
                        return talent;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A task's reward (TaskCfg's rewards_) to the kept role: its gold, silver and soul, and its
        /// items into the bag, an equipment each on its own in the reward's quality. Its experience,
        /// servants and covenants are not given.
        /// </summary>
        private void GiveReward(FullPlayerInfo player, short taskID)
        {
            TaskCfgData task;
            if (!taskCfg.tasks_.TryGetValue(taskID, out task))
            {
                return;
            }
            TaskReward reward = task.rewards_;
            player.gold_money_ += reward.gold_;
            player.silver_money_ += reward.silver_;
            player.soul_num_ += reward.soul_;
            foreach (TaskRewardItem item in reward.items_)
            {
                if (!itemCfg.equips_.ContainsKey(item.class_id_))
                {
                    AddToBag(player, item.class_id_, item.count_);
                    continue;
                }
                for (int i = 0; i < item.count_; ++i)
                {
                    NewBagItem(player, item.class_id_, 1).ex_attrs_[EX_QUALITY] = item.quality_;
                }
            }
            Log("task " + taskID + " rewarded " + reward.gold_ + " gold, " + reward.silver_ + " silver, " + reward.soul_ + " soul and " + reward.items_.Count + " kind(s) of item");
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
