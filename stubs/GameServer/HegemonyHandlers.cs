// Stand-in for the game server's hegemony calls, written for this project; not the server's code.
// The buildings' rules are the game's hegemony table (HegemonyCfg of data/DataConfig.json, beside
// the accounts file's folder): a building's gain cooldown, its highest level and the wood a level
// costs, the items its store holds and where its guards' soldiers stand.
using System;
using System.Collections.Generic;
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The hegemony scene an attack is fought in.</summary>
        private const int HEGEMONY_SCENE = 601;

        /// <summary>The soldier class the server puts beside an attacked building's guards.</summary>
        private const short HEGEMONY_SOLDIER = 1001;

        /// <summary>
        /// How long after the role enters a fight's scene (hegemony, the bet arena) the opponent
        /// follows: the client says nothing when the scene's level has loaded, and the scene takes
        /// the opponent only after that.
        /// </summary>
        private const int OPPONENT_DELAY_MS = 1000;

        /// <summary>The hegemony table the buildings' rules come from.</summary>
        private readonly HegemonyCfg hegemonyCfg = new HegemonyCfg();

        /// <summary>The opponent each session has found and not yet attacked or given up.</summary>
        private readonly Dictionary<Session, HegemonyFullData> hegemonyOpponents = new Dictionary<Session, HegemonyFullData>();

        /// <summary>
        /// The hegemony calls, on the kept role's hegemony data (FullPlayerInfo.hegemony_data_, sent
        /// at login): each change is answered by its reply and the data pushed again
        /// (MsgMiscHegeMonyChangeGC). A match finds the first other kept role as the opponent.
        /// </summary>
        private void RegisterHegemonyHandlers()
        {
            LoadTable(hegemonyCfg, "DataConfig/HegemonyCfg");
            rpcHandlers["UpdateHegemonyData"] = (link, session, parameters) => SendRpc(link, "UpdateHegemonyDataRsp");
            rpcHandlers["HegemonyMatchPlayer"] = OnHegemonyMatchPlayer;
            rpcHandlers["ComfirmHegemonyMatch"] = OnComfirmHegemonyMatch;
            rpcHandlers["CancelHegemonyMatch"] = OnCancelHegemonyMatch;
            rpcHandlers["HegemonyGainResource"] = OnHegemonyGainResource;
            rpcHandlers["HegemonyBuildLevelUp"] = OnHegemonyBuildLevelUp;
            rpcHandlers["SetDefendServant"] = OnSetDefendServant;
            rpcHandlers["CancelDefendServant"] = OnCancelDefendServant;
        }

        /// <summary>The role's hegemony data pushed as it is now.</summary>
        private static void SendHegemonyChange(Link link, FullPlayerInfo player)
        {
            MsgMiscHegeMonyChangeGC change = new MsgMiscHegeMonyChangeGC();
            change.body_.hegemony_data_ = player.hegemony_data_;
            link.Send(change);
        }

        private static HegemonyBuildData Building(FullPlayerInfo player, object type)
        {
            HegemonyBuildData building;
            player.hegemony_data_.builds_.TryGetValue(Convert.ToSByte(type), out building);
            return building;
        }

        /// <summary>A servant of the bag as a building's guard.</summary>
        private static ServantGuardData Guard(ServantItemData servant)
        {
            ServantGuardData guard = new ServantGuardData();
            guard.guid_ = servant.guid_;
            guard.class_id_ = servant.class_id_;
            guard.level_ = servant.level_;
            guard.grade_ = servant.grade_;
            foreach (EAttributeKind kind in Enum.GetValues(typeof(EAttributeKind)))
                guard.attr_[(sbyte)kind] = 10 * servant.level_;
            return guard;
        }

        /// <summary>
        /// A match: HegemonyMatchPlayerRsp, then the opponent found (MsgMiscHegemonyConfirmMatchGC):
        /// the first other kept role (FindRival), its camp guarded by its first fighting servant.
        /// With none the code says so.
        /// </summary>
        private void OnHegemonyMatchPlayer(Link link, Session session, object[] parameters)
        {
            FullPlayerInfo rival = FindRival(session.player);
            if (rival == null)
            {
                SendRpc(link, "HegemonyMatchPlayerRsp", (short)ErrorNoDefs.eEN_HegemonyOppNotExist);
                return;
            }
            HegemonyFullData opponent = new HegemonyFullData();
            opponent.player_id_ = rival.id_;
            opponent.player_name_ = rival.name_;
            opponent.ai_type_ = -1;
            opponent.team_fight_point_ = rival.fight_point_;
            HegemonyBuildData camp = new HegemonyBuildData();
            camp.level_ = 1;
            camp.defend_servants_[0] = Guard(rival.servant_bag_data_.items_[rival.servant_bag_data_.fight_servant_guid_[0].guid_]);
            opponent.builds_[(sbyte)GameCommon.HegemonyBuildType.BaseCamp] = camp;
            hegemonyOpponents[session] = opponent;
            SendRpc(link, "HegemonyMatchPlayerRsp", (short)ErrorNoDefs.eEN_NoError);
            MsgMiscHegemonyConfirmMatchGC found = new MsgMiscHegemonyConfirmMatchGC();
            found.body_.hegemony_data_ = opponent;
            link.Send(found);
        }

        /// <summary>
        /// The attack confirmed (the building attacked): ComfirmHegemonyMatchRsp, then the role
        /// enters the hegemony scene, and a moment later the opponent comes
        /// (MsgMiscHegemonyEnterSceneGC) with the soldiers of its guards' spawn batches.
        /// </summary>
        private void OnComfirmHegemonyMatch(Link link, Session session, object[] parameters)
        {
            HegemonyFullData opponent;
            if (!hegemonyOpponents.TryGetValue(session, out opponent))
            {
                SendRpc(link, "ComfirmHegemonyMatchRsp", (short)ErrorNoDefs.eEN_HegemonyStateError);
                return;
            }
            hegemonyOpponents.Remove(session);
            MsgMiscHegemonyEnterSceneGC attack = new MsgMiscHegemonyEnterSceneGC();
            attack.body_.hegemony_data_ = opponent;
            attack.body_.gen_pos_ = Convert.ToSByte(parameters[0]);
            opponent.builds_.Begin();
            while (opponent.builds_.Next())
            {
                HegemonyBuildCfgData cfg;
                if (!hegemonyCfg.build_data_.TryGetValue(opponent.builds_.Key, out cfg))
                    continue;
                opponent.builds_.Value.defend_servants_.Begin();
                while (opponent.builds_.Value.defend_servants_.Next())
                {
                    foreach (HegemonyNpcGenCfgData gen in cfg.servant_gen_[opponent.builds_.Value.defend_servants_.Key].npcs_gen_)
                    {
                        SceneNpcSpawnOrg soldier = new SceneNpcSpawnOrg();
                        soldier.class_id_ = HEGEMONY_SOLDIER;
                        attack.body_.npcs_.npcs_[gen.batch_id_] = new List<SceneNpcSpawnOrg> { soldier };
                    }
                }
            }
            SendRpc(link, "ComfirmHegemonyMatchRsp", (short)ErrorNoDefs.eEN_NoError);
            session.roomReturnScene = session.player.scene_id_;
            SendScene(link, session.player, HEGEMONY_SCENE);
            Later(session, OPPONENT_DELAY_MS, later => later.Send(attack));
        }

        private void OnCancelHegemonyMatch(Link link, Session session, object[] parameters)
        {
            hegemonyOpponents.Remove(session);
            SendRpc(link, "CancelHegemonyMatchRsp", (short)ErrorNoDefs.eEN_NoError);
        }

        /// <summary>
        /// A building's resources gained (its type): the silver stored goes to the role and the
        /// rest to its bag as the table's produced items (wood ...), the store empties and the
        /// cooldown starts; a building not held or still cooling says so.
        /// </summary>
        private void OnHegemonyGainResource(Link link, Session session, object[] parameters)
        {
            HegemonyBuildData building = Building(session.player, parameters[0]);
            HegemonyBuildCfgData cfg;
            ErrorNoDefs result = ErrorNoDefs.eEN_NoError;
            if (building == null || !hegemonyCfg.build_data_.TryGetValue(Convert.ToSByte(parameters[0]), out cfg))
                result = ErrorNoDefs.eEN_HegemonyBuildNotOpened;
            else if (building.last_gain_time_ + cfg.gain_cd_limit_ * 60 * 60 > ServerTime())
                result = ErrorNoDefs.eEN_ResourcesInCDNotGain;
            else
            {
                foreach (KeyValuePair<sbyte, int> stored in building.resources_warehouse_)
                {
                    if (stored.Key == (sbyte)GameCommon.HegemonyProduceType.SILVER)
                        session.player.silver_money_ += stored.Value;
                    else
                        AddToBag(session.player, hegemonyCfg.misc_data_.produce_item_class_id_[stored.Key], stored.Value);
                }
                building.resources_warehouse_.Clear();
                building.last_gain_time_ = ServerTime();
            }
            SendRpc(link, "HegemonyGainResourceRsp", (short)result);
            if (result == ErrorNoDefs.eEN_NoError)
                SendHegemonyChange(link, session.player);
        }

        /// <summary>
        /// A building raised a level (its type), up to the table's highest, paid in the wood its
        /// level's table asks; without the wood it is refused.
        /// </summary>
        private void OnHegemonyBuildLevelUp(Link link, Session session, object[] parameters)
        {
            HegemonyBuildData building = Building(session.player, parameters[0]);
            HegemonyBuildCfgData cfg;
            ErrorNoDefs result = ErrorNoDefs.eEN_NoError;
            if (building == null || !hegemonyCfg.build_data_.TryGetValue(Convert.ToSByte(parameters[0]), out cfg))
                result = ErrorNoDefs.eEN_HegemonyBuildNotOpened;
            else if (building.level_ >= cfg.max_level_)
                result = ErrorNoDefs.eEN_HegemonyStateError;
            else
            {
                int wood = hegemonyCfg.misc_data_.produce_item_class_id_[(sbyte)GameCommon.HegemonyProduceType.WOOD];
                int cost = cfg.level_data_[building.level_].level_up_expend_[(sbyte)GameCommon.HegemonyLevelExpendType.WOOD];
                if (ItemCount(session.player, wood) < cost)
                    result = ErrorNoDefs.eEN_ItemCntNotEnough;
                else
                {
                    TakeFromBag(session.player, wood, cost);
                    ++building.level_;
                }
            }
            if (result != ErrorNoDefs.eEN_NoError)
                Log("level-up of building " + parameters[0] + " refused: " + result);
            SendRpc(link, "HegemonyBuildLevelUpRsp", (short)result);
            if (result == ErrorNoDefs.eEN_NoError)
                SendHegemonyChange(link, session.player);
        }

        /// <summary>
        /// A guard set (from building and slot, -1 for none; the servant; to building and slot):
        /// the servant leaves the slot it guarded, wherever that is, and guards the new one.
        /// </summary>
        private void OnSetDefendServant(Link link, Session session, object[] parameters)
        {
            ServantItemData servant;
            HegemonyBuildData to = Building(session.player, parameters[3]);
            if (!session.player.servant_bag_data_.items_.TryGetValue(Convert.ToInt64(parameters[2]), out servant) || to == null)
            {
                SendRpc(link, "SetDefendServantRsp", (short)ErrorNoDefs.eEN_HegemonyBuildNotOpened);
                return;
            }
            foreach (HegemonyBuildData from in session.player.hegemony_data_.builds_.Values)
            {
                foreach (KeyValuePair<sbyte, ServantGuardData> slot in new List<KeyValuePair<sbyte, ServantGuardData>>(from.defend_servants_))
                {
                    if (slot.Value.guid_ == servant.guid_)
                        from.defend_servants_.Remove(slot.Key);
                }
            }
            to.defend_servants_[Convert.ToSByte(parameters[4])] = Guard(servant);
            SendRpc(link, "SetDefendServantRsp", (short)ErrorNoDefs.eEN_NoError);
            SendHegemonyChange(link, session.player);
        }

        /// <summary>A guard taken off (building, slot).</summary>
        private void OnCancelDefendServant(Link link, Session session, object[] parameters)
        {
            HegemonyBuildData building = Building(session.player, parameters[0]);
            if (building == null || !building.defend_servants_.Remove(Convert.ToSByte(parameters[1])))
            {
                SendRpc(link, "CancelDefendServantRsp", (short)ErrorNoDefs.eEN_HegemonyStateError);
                return;
            }
            SendRpc(link, "CancelDefendServantRsp", (short)ErrorNoDefs.eEN_NoError);
            SendHegemonyChange(link, session.player);
        }
    }
}
