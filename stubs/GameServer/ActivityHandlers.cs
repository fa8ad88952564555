// Stand-in for the game server's activity calls, written for this project; not the server's code.
using System.Collections.Generic;
using GameData.NetMsgDef;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The defend activity's id (ActivityType.DefendActivity).</summary>
        private const short DEFEND_ACTIVITY = 1;

        /// <summary>The result code of an activity that can't be entered today.</summary>
        public const int RESULT_ACTIVITY_OVER = 201;

        /// <summary>The dragon tower's scene each role in the tower plays, by session.</summary>
        private readonly Dictionary<Session, short> towerScenes = new Dictionary<Session, short>();

        /// <summary>The activity whose scene a session is loading; told (ActivityNotifyInit) once it is loaded.</summary>
        private readonly Dictionary<Session, short> activityToInit = new Dictionary<Session, short>();

        /// <summary>The NPC tactics pool the tower's waves come from (ActivityDefend.TacticsPoolID).</summary>
        private const short TOWER_TACTICS_POOL = 1;

        /// <summary>
        /// The tower's config (its floors' rewards, its revives), the activities' (the tower's
        /// scene) and the NPC tactics (the floors' waves), as the game's tables hold them.
        /// </summary>
        private readonly ActivityDefendData towerCfg = new ActivityDefendData();
        private readonly ActivityCfg activityCfg = new ActivityCfg();
        private readonly NpcGeneratorTacticsCfg tacticsCfg = new NpcGeneratorTacticsCfg();

        /// <summary>
        /// The activity calls. The panel's call (UpdateActivity) is answered ShowActivityPanelRsp.
        /// The dragon tower keeps its floor (activity_info's cur_count_), its revives and stones
        /// in the kept role's defend data; each floor is the tower's scene entered again with its
        /// wave from the NPC tactics pool, a floor passed credits the floor's reward, and each
        /// change is pushed (MsgMiscActivityChangeGC).
        /// </summary>
        private void RegisterActivityHandlers()
        {
            LoadTable(towerCfg, "DataConfig/ActivityDefendCfg");
            LoadTable(activityCfg, "DataConfig/ActivityCfg");
            LoadTable(tacticsCfg, "DataConfig/NpcGenTacticsCfg");
            rpcHandlers["UpdateActivity"] = (link, session, parameters) => SendRpc(link, "ShowActivityPanelRsp");
            rpcHandlers["EnterActivity"] = OnEnterActivity;
            rpcHandlers["DragonTowerMoveForward"] = OnDragonTowerMoveForward;
            rpcHandlers["DragonTowerRespawn"] = OnDragonTowerRespawn;
            rpcHandlers["GiveUpDragonTower"] = OnGiveUpDragonTower;
            RpcHandler leaveRoom = rpcHandlers["LeaveRoom"];
            rpcHandlers["LeaveRoom"] = (link, session, parameters) =>
            {
                towerScenes.Remove(session);
                leaveRoom(link, session, parameters);
            };
        }

        /// <summary>
        /// Enters the tower's scene (its number, the entry's receive id): refused while no attempt
        /// is left today, else answered EnterActivity OK and the first floor not yet passed begins.
        /// </summary>
        private void OnEnterActivity(Link link, Session session, object[] parameters)
        {
            short sceneNo = System.Convert.ToInt16(parameters[0]);
            ActivityInfo activity = session.player.activity_stats_;
            if (activity.defend_data_.state_ == (sbyte)ActivityState.TIMES_OVER)
            {
                SendRpc(link, "EnterActivity", (short)RESULT_ACTIVITY_OVER);
                return;
            }
            if (!activity.activity_info.ContainsKey(DEFEND_ACTIVITY))
            {
                activity.activity_info[DEFEND_ACTIVITY] = new ActivityStatus();
            }
            SendRpc(link, "EnterActivity", (short)RESULT_OK);
            session.roomReturnScene = session.player.scene_id_;
            towerScenes[session] = sceneNo;
            EnterTowerFloor(link, session);
        }

        /// <summary>
        /// The floor passed: its reward (the tower table's gold, silver, stones and items) is
        /// credited and the next floor begins.
        /// </summary>
        private void OnDragonTowerMoveForward(Link link, Session session, object[] parameters)
        {
            if (!towerScenes.ContainsKey(session))
            {
                return;
            }
            FullPlayerInfo player = session.player;
            ActivityStatus status = player.activity_stats_.activity_info[DEFEND_ACTIVITY];
            status.cur_count_ += 1;
            DragonTowerData floor;
            if (towerCfg.tower_datas_.TryGetValue((short)status.cur_count_, out floor))
            {
                player.gold_money_ += floor.gold_;
                player.silver_money_ += floor.silver_;
                player.activity_stats_.defend_data_.stone_ += floor.stone_;
                foreach (TaskRewardItem item in floor.items_)
                {
                    AddToBag(player, item.class_id_, item.count_);
                }
            }
            EnterTowerFloor(link, session);
        }

        /// <summary>
        /// A revive, paid by the cost of its number (gold or silver): the floor begins again with
        /// the stones a revive gives. None past the last revive or without the money.
        /// </summary>
        private void OnDragonTowerRespawn(Link link, Session session, object[] parameters)
        {
            FullPlayerInfo player = session.player;
            DefendActivityData defend = player.activity_stats_.defend_data_;
            DragonTowerRespawnData respawn = towerCfg.respawn_data_;
            DragonTowerRespawnExpend expend;
            if (defend.respawn_count_ >= respawn.max_respawn_count_ || !respawn.respawn_expends_.TryGetValue((short)(defend.respawn_count_ + 1), out expend)
                || player.gold_money_ < expend.gold_ || player.silver_money_ < expend.silver_)
            {
                return;
            }
            player.gold_money_ -= expend.gold_;
            player.silver_money_ -= expend.silver_;
            defend.respawn_count_ += 1;
            defend.stone_ += respawn.respawn_reward_stone_;
            if (!towerScenes.ContainsKey(session))
            {
                session.roomReturnScene = player.scene_id_;
                towerScenes[session] = activityCfg.activitys_[DEFEND_ACTIVITY].scenes_[0].scene_id_;
            }
            EnterTowerFloor(link, session);
        }

        /// <summary>Gives the tower up for today: no attempt is left, and a role in the tower goes back.</summary>
        private void OnGiveUpDragonTower(Link link, Session session, object[] parameters)
        {
            ActivityInfo activity = session.player.activity_stats_;
            activity.defend_data_.state_ = (sbyte)ActivityState.TIMES_OVER;
            PushActivity(link, session.player);
            if (towerScenes.Remove(session))
            {
                SendScene(link, session.player, session.roomReturnScene);
            }
        }

        /// <summary>
        /// The tower's floor (the one after the floors passed): its wave, the pool's tactics taken
        /// in turn by floor with the NPCs each names, is set in the defend data, pushed, and the
        /// scene entered.
        /// </summary>
        private void EnterTowerFloor(Link link, Session session)
        {
            DefendActivityData defend = session.player.activity_stats_.defend_data_;
            List<short> tactics = new List<short>(tacticsCfg.npc_tactics_[TOWER_TACTICS_POOL].npcspawns_.Keys);
            tactics.Sort();
            NpcGenTacticData tactic = new NpcGenTacticData();
            tactic.tactic_id_ = tactics[session.player.activity_stats_.activity_info[DEFEND_ACTIVITY].cur_count_ % tactics.Count];
            foreach (TacticsNpcSpawnNpc npc in tacticsCfg.npc_tactics_[TOWER_TACTICS_POOL].npcspawns_[tactic.tactic_id_].npcs_)
            {
                tactic.class_id_.Add(npc.class_id_);
            }
            defend.gen_npc_.tactics_.Clear();
            defend.gen_npc_.tactics_.Add(tactic);
            PushActivity(link, session.player);
            activityToInit[session] = DEFEND_ACTIVITY;
            SendScene(link, session.player, towerScenes[session]);
        }

        private static void PushActivity(Link link, FullPlayerInfo player)
        {
            MsgMiscActivityChangeGC push = new MsgMiscActivityChangeGC();
            push.body_.dragon_data_ = new DefendActivityData(player.activity_stats_.defend_data_);
            push.body_.changes_ = new ActivityInfo(player.activity_stats_);
            link.Send(push);
        }

        /// <summary>An activity's scene loaded: the activity is told to begin (ActivityNotifyInit).</summary>
        private void NotifyActivityInit(Link link)
        {
            short activityID;
            if (activityToInit.TryGetValue(link.session, out activityID))
            {
                activityToInit.Remove(link.session);
                SendRpc(link, "ActivityNotifyInit", activityID);
            }
        }
    }
}
