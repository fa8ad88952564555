/*
 * Runs a PVP battle scene: it handles servant deaths and the end of a match. When a local servant
 * dies, it is killed in place. The code then looks through the owner's fighting servants for the
 * first other one that is still alive and switches to it. If none is left, the player is flagged
 * as having lost all servants. Other players' servants use the same search after base handling.
 * OnPvpOver moves the scene stage to EXITING once, shows result tips with points, and starts a HUD
 * clock.
 */
using CoreSystem.Basis;
using GameObj.Interfaces;
using UnityEngine;
using GameObj;
using GameObj.Configs;
using GameData;
using GameCommon;
using UserInterface.Basis;
using UserInterface.Windows;

namespace GameWorld.Scene
{
    /// <summary>
    /// 战斗场景,玩家有且只有1个
    /// </summary>
    public class PvpScene : MissionScene
    {
        public PvpScene(int sceneID,SceneCfgDataHelper sceneCfg)
            :base(sceneID,sceneCfg)
        {
        }

        /// <summary>
        /// The body is empty, so no camp setup happens here for players in this scene.
        /// </summary>
        public override void InitPlayerCamp(Player player)
        {

        }

        /// <summary>
        /// 我的驹死亡事件
        /// </summary>
        protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            // The dying servant is skipped by guid below, and the other candidates are judged with
            // IsAlive.
            servant.DoDie(killer, 10, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_FULL);
            long curGuid = servant.CreatureData.id_;
            LocalPlayer player = GetRealLocalPlayer();
            long servantGuid = 0;
            // Picks the first fighting servant, in iteration order, that is alive and is not the
            // one that died; a guid of 0 means none was found.
            foreach (var item in player.FullPlayerData.servant_bag_data_.fight_servant_guid_)
            {
                if (curGuid == item.Value.guid_) continue;

                LocalServant candidate = GetLocalServant(item.Value.guid_);
                if (candidate != null && candidate.IsAlive())
                {
                    servantGuid = item.Value.guid_;
                    break;
                }
            }

            // Example: fighting servants A (just died), B (dead) and C (alive) lead to a switch to
            // C.
            if (servantGuid != 0)
            {
                // The switch cooldown is flushed only for the local player, before the switch
                // skill plays.
                player.FlushSwitchCD();
                servant.PlaySwitchSkill(true, servantGuid);
            }
            else
            {
                // No live servant remains, so the player is flagged instead of switching.
                player.IsAllServantDie = true;
            }

        }

        protected override void OnOtherServantDie(OtherServant servant, BaseObjectInfo killer)
        {
            // Unlike the local case, this path has no cooldown flush and no all-dead flag.
            base.OnOtherServantDie(servant, killer);

            long servantGuid = 0;
            long curGuid = servant.CreatureData.id_;
            OtherPlayer player = servant.Owner;
            foreach (var item in player.FightServantItems)
            {
                if (curGuid == item.Value.guid_) continue;

                OtherServant candidate = GetOtherServant(item.Value.guid_);
                if (candidate != null && candidate.IsAlive())
                {
                    servantGuid = item.Value.guid_;
                    break;
                }
            }

            if (servantGuid != 0)
            {
                servant.PlaySwitchSkill(true, servantGuid);
            }
        }

        public void OnPvpOver(long winner_id, Map<long, PvpPlayerRewardInfo> rewardLst)
        {
            // This guard makes the method act once; later calls return while the stage is EXITING.
            if (sceneStage == SceneStageTypes.EXITING) return;

            sceneStage = SceneStageTypes.EXITING;

            PvpPlayerRewardInfo win;
            // name stays empty when the winner has no entry in rewardLst.
            string name = "";
            if (rewardLst.TryGetValue(winner_id, out win))
            {
                name = ", 胜利者[" + win.name_ + "] ";
            }

            // The winner id is compared with the local player's id to choose the tips; each
            // message shows points from the matching reward entry.
            if (winner_id == GetRealLocalPlayer().PlayerData.id_)
            {
                FlyTipsWindow.PushFlyTips("PVP战斗结束" + name + ".");
                FlyTipsWindow.PushFlyTips("You Win!!! 小伙发挥得不错!你获得了" + rewardLst[winner_id].pvp_point_.ToString() + "点积分！");
            }
            else 
            {
                FlyTipsWindow.PushFlyTips("PVP战斗结束" + name + ".");
                FlyTipsWindow.PushFlyTips("看来没发挥好啊! 你个撸Sir!只获得了" + rewardLst[GetRealLocalPlayer().PlayerData.id_].pvp_point_.ToString() + "点积分！");
            }

            // After the tips, the HUD window starts an activity clock with the value 5.
            var hud = UIManager.Window<UnsafeHUDWindow>();
            hud.StartActivityClock(5);
        }

        protected override void OnSwitchLocalServant(long guid)
        {
            base.OnSwitchLocalServant(guid);
        }
    }
}
