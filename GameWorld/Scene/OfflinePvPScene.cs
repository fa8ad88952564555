/*
 * Runs an offline PvP match against a stored opponent inside a mission scene. Loading only sets
 * the game stage; InitOfflinePvP then fetches the match and builds a VirtualPlayer copy of the
 * local player renamed and re-identified as the opponent. It fills that player's servant slots and
 * creates its offline servants, and only then runs the base scene-loaded step and tells the local
 * player loading is done. Without a match, OnStartGame does nothing. Servant deaths on either side
 * switch to the next living fight servant, and servant deaths are reported to the game server.
 */
using UserInterface.Windows;
using UnityEngine;
using UserInterface.Basis;
using GameObj;
using GameObj.Configs;
using CoreSystem.Basis;
using GameObj.Interfaces;
using GameData;
using GameCommon;

namespace GameWorld.Scene
{
    /// <summary>
    /// 实现离线pvp场景
    /// </summary>
    public class OfflinePvPScene : MissionScene
    {
        /// <summary>
        /// PVP对象的相关数据
        /// </summary>
        OfflinePvpRankData PvpData = null;
        public OfflinePvPScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID,sceneCfg)
        {

        }

        /// <summary>
        /// 准备场景
        /// </summary>
        public override void OnSceneLoaded()
        {
            // The base scene-loaded work is left to InitOfflinePvP so it runs after the opponent
            // exists.
            sceneStage = SceneStageTypes.GAME;
        }

        /// <summary>
        /// 开始游戏
        /// </summary>
        protected override void OnStartGame()
        {
            // PvpData is set only by InitOfflinePvP, so the game doesn't start unless a match was
            // found.
            if (null == PvpData)
                return;
            base.OnStartGame();
        }

        public override void InitPlayerCamp(Player player)
        {
            
            // The VirtualPlayer opponent is placed in camp 1 and every other player in camp 0.
            if (player is VirtualPlayer)
            {
                player.CreatureData.camp_ = 1;
            }
            else
            {
                player.CreatureData.camp_ = 0;
            }
        }

        /// <summary>
        /// Left empty, so this scene registers no creature for local operations.
        /// </summary>
        protected override void RegToLocalOperationListenner(Creature creature)
        { }

        /// <summary>
        /// 初始化离线PVP
        /// </summary>
        public void InitOfflinePvP(long PlayerID,int PlayerRank)
        {
            sceneStage = SceneStageTypes.GAME;
            // The opponent spawns at entry spawn point index 2 of this scene's config.
            SpawnPointCfg Pos = SceneCfgHelper.Instance.Datas[GetSceneNo()].data.entry_cfg_.spawn_point_data_[2];
            PvpData = World.Instance.RealLocalPlayer.OfflinePvpComponent.GetMatch();
            if (null == PvpData)
                return;
            PlayerInfo info = new PlayerInfo();
            // The opponent starts as a copy of the local player's data, with only name, id,
            // position and facing replaced from the match.
            info.Clone(GetRealLocalPlayer().PlayerData);
            info.name_ = PvpData.player_name_;
            info.id_ = PvpData.player_id_;
            info.pos_.Clone(Pos.pt_);
            info.direction_ = Pos.direction_;
            VirtualPlayer NewUser = new VirtualPlayer(info);
            AddPreparingOjbect(NewUser);
            
            for (sbyte i = 0; i < PvpData.servants_.fight_servants_.Count; i++)
            {
                // List position i becomes slot key i, for fight and assist servants alike.
                NewUser.FightServantItems[i] = PvpData.servants_.fight_servants_[i];

            }
            for (sbyte i = 0; i < PvpData.servants_.assist_servants_.Count; i++)
            {
                NewUser.AssistServantItems[i] = PvpData.servants_.assist_servants_[i];
            }
            CreateOtherPlayerOfflineServant(NewUser);
            // Runs only after the opponent and its servants are queued, so the base load step sees
            // them.
            base.OnSceneLoaded();
            GetRealLocalPlayer().OnOfflinePvPSceneLoadFinish();
        }

        public override void OnMissionReward(SceneMissionReward rewardData)
        {
            // The results window gets both the reward and the opponent record.
            UIManager.Show<OfflinePvpResultsWindow>(rewardData, PvpData);
        }


        public override void OnCreatureDie(Creature creature, BaseObjectInfo killer)
        {
            base.OnCreatureDie(creature, killer);
            if (creature is Servant)
            {
                // Each servant death is reported with the servant's and the killer's ids.
                GameServer.Instance.SendRpcCall("OfflinePvpOnServantDie", creature.CreatureData.id_, killer.id_);
            }
        }

        protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            // The next living fight servant other than this one is found by walking the bag's
            // fight-servant slots in map order.
            servant.DoDie(killer,10, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_NONE);
            localServantDeadCount++;
            long nextServant = 0;
            long servantId = servant.CreatureData.id_;
            LocalPlayer p = GetRealLocalPlayer();
            Map<sbyte, ServantRune> guids = p.FullPlayerData.servant_bag_data_.fight_servant_guid_;
            foreach (var pair in guids)
            {
                if (servantId == pair.Value.guid_)
                    continue;
                LocalServant s = GetLocalServant(pair.Value.guid_);
                if (null != s && s.IsAlive())
                {
                    nextServant = pair.Value.guid_;
                    break;
                }
            }
            // A living successor resets the switch cooldown and is switched in; if none remains,
            // the player is flagged as having lost every servant.
            if (nextServant != 0)
            {
                p.FlushSwitchCD();
                servant.PlaySwitchSkill(true, nextServant);
            }
            else
            {
                p.IsAllServantDie = true;
            }
        }

        protected override void OnOtherServantDie(OtherServant servant, BaseObjectInfo killer)
        {
            base.OnOtherServantDie(servant, killer);
            // Only the opponent's offline servants switch automatically; the dead servant itself
            // is skipped when its owner's fight slots are searched.
            if (!(servant is OfflineServant))
                return;
            long nextServant = 0;
            long servantId = servant.CreatureData.id_;
            OtherPlayer p = servant.Owner;
            Map<sbyte, ServantItemData> guids = p.FightServantItems;
            foreach (var pair in guids)
            {
                if (servantId == pair.Value.guid_)
                    continue;
                OtherServant s = GetOtherServant(pair.Value.guid_);
                if (null != s && s.IsAlive())
                {
                    nextServant = pair.Value.guid_;
                    break;
                }
            }
            if (nextServant != 0)
            {
                p.FlushSwitchCD();
                servant.PlaySwitchSkill(true, nextServant);
            }
        }
    }
}
