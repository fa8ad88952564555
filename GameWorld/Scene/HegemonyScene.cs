/*
 * Runs a hegemony battle as a mission scene. InitHegemonyScene stores the hegemony data, moves the
 * stage to PREPARING and queues everything to spawn: a virtual opponent player, one NPC per
 * building, each building's defending offline servants with their escort NPCs from the server
 * spawn batches, and the scene traps. It then runs the base scene-loaded step. OnStartGame does
 * nothing until that has happened. Completion is reported through the "CheckMissionComplete" RPC,
 * either from SetMissionCompleted or once every fighting servant of the local player is dead, and
 * a reward pauses AI and opens the reward window.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using GameData.DataDefs;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Interfaces;
using UserInterface.Basis;
using UserInterface.Windows;

namespace GameWorld.Scene
{
    public class HegemonyScene : MissionScene
    {
        /// <summary>
        /// 霸业数据
        /// </summary>
        private HegemonyFullData hegemony_data_ = null;

        /// <summary>
        /// Stays -1 until InitHegemonyScene stores the value passed in; GetGenPos returns it
        /// widened to short.
        /// </summary>
        private sbyte gen_pos_ = -1;


        public HegemonyScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID, sceneCfg)
        {
        }

        /// <summary>
        /// Only marks the stage READY; the base scene-loaded step is called at the end of
        /// InitHegemonyScene instead.
        /// </summary>
        public override void OnSceneLoaded()
        {
            sceneStage = SceneStageTypes.READY;
        }
        protected override void OnStartGame()
        {
            // Both guards require InitHegemonyScene to have run first, since it is what sets the
            // data and the PREPARING stage; before that, start requests are ignored.
            if (hegemony_data_ == null) return;
            if (sceneStage != SceneStageTypes.PREPARING)
                return;
            if (UIManager.Window<HegemonyWindow>() != null)
            {
                UIManager.Window<HegemonyWindow>().Hide();
            }
            base.OnStartGame();
        }

        public short GetGenPos()
        {
            return gen_pos_;
        }

        /// <summary>
        /// isPassed is not used: the RPC always sends true along with the elapsed time, and the
        /// wait panel is shown until the reply arrives.
        /// </summary>
        public override void SetMissionCompleted(bool isPassed)
        {
            //兵家霸业不能用战斗结果请求接口
            ShowWaitRspPanel(true);
            GameServer.Instance.SendRpcCall("CheckMissionComplete", new object[] { true, UnsafeHUDWindow.costTime });
        }

        public void InitHegemonyScene(HegemonyFullData data, SceneNpcSpawnBatch server_npc, sbyte gen_pos)
        {
            gen_pos_ = gen_pos;
            hegemony_data_ = data;
            sceneStage = SceneStageTypes.PREPARING;
            // The local player's fight point is compared with the opponent's. When player_id_ is
            // -1, the opponent's point is calculated from local player data and the hegemony data
            // rather than read from team_fight_point_. The chosen AI id is given to every
            // defending servant below.
            int fight_point = CalcFunctionHelper.Instance.GetPlayerFightPoint(GetRealLocalPlayer().FullPlayerData, GetRealLocalPlayer().TotalAssistAttrs);
            int ai_fight_point = data.team_fight_point_;
            if (data.player_id_ == -1)
                ai_fight_point = (int)CalcFunctionHelper.CalcHegemonyAiFightPoint(GetRealLocalPlayer().FullPlayerData, data);
            int aiId = AiSelectCfgHelper.Instance.Get(fight_point, ai_fight_point);
            //////////构造虚拟玩家
            PlayerInfo player_info = new PlayerInfo();
            // Starts from a copy of the local player's info and swaps in the opponent's id and
            // name, so the virtual player can own the defending servants.
            player_info.Clone(GetRealLocalPlayer().PlayerData);
            player_info.id_ = data.player_id_;
            player_info.name_ = data.player_name_;
            VirtualPlayer virtual_player = new VirtualPlayer(player_info);
            AddPreparingOjbect(virtual_player);

            var buildIter = hegemony_data_.builds_.GetEnumerator();
            // Shared across all buildings, so the FightServantItems keys run on in sequence from
            // one building to the next and do not restart at 0.
            sbyte index = 0;
            while (buildIter.MoveNext())
            {
                HegemonyBuildCfgData build_cfg = HegemonyCfgHelper.Instance.build_data_[buildIter.Current.Key];
                NpcClassData npc_class_data = HegemonyCfgHelper.Instance.GenBuildNpc(buildIter.Current.Key, (short)buildIter.Current.Value.level_);
                BuildProduceData build_level_data = build_cfg.level_data_[(short)buildIter.Current.Value.level_];
                NpcSpawnCfg build_npc = HegemonyCfgHelper.Instance.GetBuildSpawn(buildIter.Current.Key);
                DebugHelper.Log("建筑物:" + buildIter.Current.Key + "   X:" + build_npc.pos_.x_ + "Y:" + build_npc.pos_.y_);
                Npc npc = npcGenerator.CreateNpcByData(CountSkillEffects, npc_class_data, build_npc);
                // Building NPCs are flagged ServerGen; escort NPCs below are not.
                npc.ServerGen = true;
                AddPreparingOjbect(npc);
                //生成护矩玩家仆从
                var defendIter = buildIter.Current.Value.defend_servants_.GetEnumerator();
                while (defendIter.MoveNext())
                {
                    var servantData = defendIter.Current.Value;
                    var servantItem = GameData.DataDefs.DefsHelper.ServantInfoHelper.ToServantItemData(servantData, build_level_data);
                    virtual_player.FightServantItems.Add(index++, servantItem);
                    // The defend slot key also selects the spawn config, which gives the servant
                    // its position, direction, camp and batch.
                    HegemonyServantGenCfgData genCfg = build_cfg.servant_gen_[defendIter.Current.Key];
                    ServantInfo servant_info = new ServantInfo();
                    servant_info.name_ = hegemony_data_.player_name_;
                    servant_info.pos_.Clone(genCfg.pos_);
                    servant_info.direction_ = genCfg.direction_;
                    servant_info.camp_ = genCfg.camp_;
                    servant_info.id_ = servantData.guid_;
                    OfflineServant os = new OfflineServant(servant_info, servantItem, virtual_player);
                    ServantAttrCfg attr_cfg = ServantCfgHelper.Instance.GetAttrCfg(servantItem.class_id_);
                    os.RoleID = attr_cfg.role_id_;
                    os.batch_id_ = genCfg.batch_id_;
                    os.InitAiID(aiId);
                    AddOfflineServant(genCfg.batch_id_, os);

                    // Escort spawn configs come from the slot's npcs_gen_ at the servant's level.
                    // Each config's batch id picks the server's spawn list for that batch.
                    var npc_spawns = HegemonyCfgHelper.Instance.GenNpcSpawnCfg(genCfg.npcs_gen_, servantData.level_);
                    for (int i = 0; i < npc_spawns.Count; i++)
                    {
                        NpcSpawnCfg cfg = npc_spawns[i];
                        List<SceneNpcSpawnOrg> spawn_datas = server_npc.npcs_[cfg.batch_id_];
                        for (int j = 0; j < spawn_datas.Count; j++)
                        {
                            SceneNpcSpawnOrg sp = spawn_datas[j];
                            NpcClassData class_data = NpcCfgHelper.Instance.Get(sp.class_id_);
                            // A missing class is only logged; the NPC is still created with a null
                            // class.
                            if (class_data == null)
                                CoreSystem.Assistant.DebugHelper.Log(sp.class_id_ + "NpcClassData not found");

                            // The same cfg object is overwritten for each server entry before its
                            // NPC is created, so each NPC takes the AI, org and level of its own
                            // iteration.
                            cfg.ai_id_ = sp.ai_id_;
                            cfg.org_id_ = sp.org_id_;
                            cfg.level_ = servantData.level_;
                            DebugHelper.Log("兵:" + cfg.batch_id_ + "   X:" + cfg.pos_.x_ + "Y:" + cfg.pos_.y_);
                            Npc npc2 = npcGenerator.CreateNpcByData(CountSkillEffects, class_data, cfg);
                            AddPreparingOjbect(npc2);
                        }
                    }
                }
            }
            //生成陷阱
            var iters = sceneCfg.trapCfgs;
            // Begin must come before Next. A null trap from CreateTrap is skipped.
            iters.Begin();
            while (iters.Next())
            {
                Npc trap = npcGenerator.CreateTrap(iters.Value);
                if (trap != null)
                    AddPreparingOjbect(trap);
            }
            // Called last, after every preparing object has been queued.
            base.OnSceneLoaded();
        }
        protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            DFActivityMainWindow.isEnterDefend = false;
            servant.DoDie(killer);
            //切换下一个战宠
            long guid = 0;
            long srv_guid = servant.CreatureData.id_;
            var player = GetRealLocalPlayer();
            var servants = player.FullPlayerData.servant_bag_data_.fight_servant_guid_;
            // Looks for the first fighting servant other than the dead one whose local servant
            // exists and is alive.
            var servantIter = servants.GetEnumerator();
            while (servantIter.MoveNext())
            {
                if (srv_guid == servantIter.Current.Value.guid_)
                    continue;
                var localSrv = GetLocalServant(servantIter.Current.Value.guid_);
                if (localSrv != null && localSrv.IsAlive())
                {
                    guid = servantIter.Current.Value.guid_;
                    break;
                }
            }
            // A guid of 0 means no living replacement was found. In that case all servants are
            // marked dead and completion is reported with true.
            if (guid != 0)
            {
                player.FlushSwitchCD();
                servant.PlaySwitchSkill(true, guid);
            }
            else
            {
                player.IsAllServantDie = true;
                DFActivityDieWindow.isSafe = false;
                GameServer.Instance.SendRpcCall("CheckMissionComplete", new object[] { true, UnsafeHUDWindow.costTime });
            }
        }

        public override void OnMissionReward(SceneMissionReward rewardData)
        {
            // AI is paused before the reward window opens.
            PauseAi(true);
            UIManager.Show<HegemonyRewardWindow>(rewardData);
        }

    }
}
