/*
 * Runs a combat scene's servant layer. Each player is added hidden and kept out of the camp index,
 * and its fighting and reserve servants are built and queued in its place when the player is
 * queued through AddPreparingOjbect. The servant in the lowest fight slot becomes the owner's
 * CurrServant, which DoSwitchServant later hands to another servant. Another player's servants can
 * be built as offline servants, grouped by slot into batches that other code activates and tests
 * for death. While the local player is alive and the mission is not over, the scene delays
 * reconnects and keeps the wait panel from showing.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using UserInterface.Basis;
using UserInterface.Common;
using UserInterface.Windows;
using CoreSystem.Basis;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.App;

namespace GameWorld.Scene
{
    /// <summary>
    /// 战斗场景。
    /// </summary>
    public class FightScene : GameSceneBase
    {
        /// <summary>
        /// 场景中玩家未出战的第几个副将,这些被动出战的副将都必须一个一个杀死!
        /// </summary>
        protected Map<int, List<Servant>> offline_servants = new Map<int, List<Servant>>();

        /// <summary>
        /// 任务是否完成.
        /// </summary>
        protected bool missionOverFlag = false;

        /// <summary>
        /// 重连时间滴答数.
        /// </summary>
        private int reconnectTimeTick = -1;
        /// <summary>
        /// 是否有待处理的重连.
        /// </summary>
        private bool reconnectPending = false;
        /// <summary>
        /// 玩家死亡的副将计数器.
        /// </summary>
        protected short localServantDeadCount = 0;

        /// <summary>
        /// 构造器。
        /// </summary>
        /// <param name="sceneID">场景ID。</param>
        /// <param name="sceneCfg">场景配置。</param>
        public FightScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID, sceneCfg)
        {

        }

        /// <summary>
        /// Activates every offline servant registered under batch id, marks it to play its spawn
        /// skill and re-enters it into the scene; an unknown id does nothing.
        /// </summary>
        public void PutDefendServant(int id)
        {
            List<Servant> defend_servant;
            if (!this.offline_servants.TryGetValue(id, out defend_servant))
                return;

            // The loop casts each list entry to OfflineServant; AddOfflineServant is the only
            // method here that fills these lists, and it adds only OfflineServant objects.
            foreach (OfflineServant servant in defend_servant)
            {
                servant.Active = true;
                servant.IsPlaySpawnSkill = true;
                servant.ReEnterScene();
            }
        }

        /// <summary>
        /// Like PutDefendServant, but the batch's servants go through AddServant instead of
        /// ReEnterScene and their spawn-skill flag is left unchanged.
        /// </summary>
        public void PutOfflineServantWithOutEnterSkill(int id)
        {
            List<Servant> defend_servant;
            if (!this.offline_servants.TryGetValue(id, out defend_servant))
                return;

            foreach (OfflineServant servant in defend_servant)
            {
                servant.Active = true;
                AddServant(servant);
            }
        }

        /// <summary>
        /// Returns true when the batch id is unknown, when its list is empty, or when none of its
        /// servants is alive; the first living servant returns false at once.
        /// </summary>
        public  bool isBatchOfflineServantDie(int batch_id)
        {
            List<Servant> defend_servant;
            if (!this.offline_servants.TryGetValue(batch_id, out defend_servant))
                return true;

            foreach (Servant servant in defend_servant)
            {
                if (servant.IsAlive())
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the batch list the first time a batch id is seen, so servants from several calls
        /// with the same id share one list, then queues the servant into the scene.
        /// </summary>
        protected void AddOfflineServant(int batchID, OfflineServant servant)
        {

            List<Servant> index_servants;
            if (!this.offline_servants.TryGetValue(batchID, out index_servants))
            {
                index_servants = new List<Servant>();
                this.offline_servants[batchID] = index_servants;
            }
            index_servants.Add(servant);

            AddPreparingOjbect(servant);
        }
        /// <summary>
        /// 将对象添加到场景中.用于刚刚登录场景时.
        /// </summary>
        public override void AddPreparingOjbect(BaseObject obj)
        {
            // The base class queues the object first; the checks below then expand players into
            // their servants.
            base.AddPreparingOjbect(obj);

            if (obj is LocalPlayer)
            {
                // Each servant built here is passed back into this method, where none of the
                // player branches match, so the expansion stops after one level.
                CreateLocalPlayerServant((LocalPlayer)obj);
            }
            else if (obj is OtherPlayer && (!(obj is VirtualPlayer)))
            {
                CreateOtherPlayerServants((OtherPlayer)obj);
            }

            if (obj is LocalServant)
            {
                return;
            }
            else if (obj is OtherServant)
            {
                return;
            }
        }


        /// <summary>
        /// 创建本地化玩家的副将并添加到场景中.
        /// </summary>
        public override void CreateLocalPlayerServant(LocalPlayer player)
        {
            // The fight list and the reserve list in the servant bag are walked separately: fight
            // servants take the player's name, position and direction, while reserve servants get
            // only id, camp and scene.
            var bag = player.FullPlayerData.servant_bag_data_;
            var actived = bag.fight_servant_guid_;
            // Reserve-servant bonuses are summed into the player's TotalAssistAttrs before any
            // servant is created.
            CalcFunctionHelper.Instance.CalcTotalAssistData(bag.items_, player.TotalAssistAttrs);
            var enumer = actived.GetEnumerator();
            // Starting at 100 means only slot keys below 100 can become the current servant; if
            // none qualifies, CurrServant ends up null.
            sbyte minIdx = 100;
            LocalServant currServant = null;

            while (enumer.MoveNext())
            {
                var kvp = enumer.Current;
                var guid = kvp.Value.guid_;
                var servantItemData = player.GetServantData(guid);

                // A guid in the fight list with no matching servant data, or a class id with no
                // config, is logged and skipped rather than stopping the loop.
                if (servantItemData == null)
                {
                    DebugHelper.Log("出战的副将不存在:" + guid);
                    continue;
                }

                var attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                if (attrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + servantItemData.class_id_);
                    continue;
                }

                //副将数据.
                var servantInfo = new ServantInfo();

                //将副将添加到场景中。
                servantInfo.name_ = player.PlayerData.name_;
                servantInfo.pos_ = player.PlayerData.pos_;
                servantInfo.direction_ = player.PlayerData.direction_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.id_ = servantItemData.guid_;
                servantInfo.scene_id_ = this.sceneID;

                var servant = new LocalServant(servantInfo, servantItemData, player);
                servant.RoleID = attrCfg.role_id_;
                servant.InitAiID(servant.RoleData.ai_id_);
                this.AddPreparingOjbect(servant);

                // Keeps the servant with the smallest slot key: slots 3, 0 and 1 leave slot 0 as
                // the current servant, whatever order the enumerator yields them in.
                if (kvp.Key < minIdx)
                {
                    minIdx = kvp.Key;
                    currServant = servant;
                }
            }

            // CurrServant is assigned only after all fight servants have been passed to
            // AddPreparingOjbect.
            player.CurrServant = currServant;

            // Reserve servants are queued with no position or direction and never become
            // CurrServant.
            enumer = bag.assist_servant_guid_.GetEnumerator();
            while (enumer.MoveNext())
            {
                var guid = enumer.Current.Value.guid_;
                var servantItemData = player.GetServantData(guid);

                if (servantItemData == null)
                {
                    DebugHelper.Log("备战的副将不存在:" + guid);
                    continue;
                }

                var attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                if (attrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + servantItemData.class_id_);
                    continue;
                }

                //副将数据.
                var servantInfo = new ServantInfo();

                //将副将添加到场景中。
                servantInfo.id_ = servantItemData.guid_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.scene_id_ = this.sceneID;

                var servant = new LocalServant(servantInfo, servantItemData, player);
                servant.RoleID = attrCfg.role_id_;
                servant.InitAiID(servant.RoleData.ai_id_);
                this.AddPreparingOjbect(servant);
            }
        }

        /// <summary>
        /// 移除本地化玩家的副将以及从场景中删除.
        /// </summary>
        public override void RemoveLocalPlayerServant(LocalPlayer player)
        {
            // Removes by guid every servant listed in the bag's fight and reserve lists, and
            // clears CurrServant between the two passes.
            var bag = player.FullPlayerData.servant_bag_data_;
            var actived = bag.fight_servant_guid_;

            var enumer = actived.GetEnumerator();

            while (enumer.MoveNext())
            {
                RemoveServant(enumer.Current.Value.guid_);
            }

            player.CurrServant = null;

            enumer = bag.assist_servant_guid_.GetEnumerator();
            while (enumer.MoveNext())
            {
                var guid = enumer.Current.Value.guid_;
                RemoveServant(guid);
            }
        }

        /// <summary>
        /// 创建其他玩家的离线副将并添加到场景中
        /// </summary>
        public virtual void CreateOtherPlayerOfflineServant(OtherPlayer player)
        {
            // The AI choice compares the local player's fight point with the fight point of the
            // other player's fighting servants, so the opponent's AI depends on both sides.
            int player_fp = CalcFunctionHelper.Instance.GetPlayerFightPoint(GetRealLocalPlayer().FullPlayerData,GetRealLocalPlayer().TotalAssistAttrs);
            
            // The other player's reserve bonuses are summed first, because they are passed into
            // its fight-point calculation on the next line.
            CalcFunctionHelper.Instance.CalcTotalAssistData(player.AssistServantItems, player.TotalAssistAttrs);

            int servant_fp = CalcFunctionHelper.Instance.GetPlayerFightPoint(player.FightServantItems, player.TotalAssistAttrs);

            // Every offline servant of this player, fighting or reserve, gets this one AI id
            // instead of the AI id from its own role data.
            int aiId = AiSelectCfgHelper.Instance.Get(player_fp, servant_fp);

            var fightServants = player.FightServantItems;
            var assistServants = player.AssistServantItems;

            var enumer = fightServants.GetEnumerator();
            sbyte minIdx = 100;
            OfflineServant firstServant = null;
            while (enumer.MoveNext())
            {
                var servantItemData = enumer.Current.Value;
                var attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                if (attrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + servantItemData.class_id_);
                    continue;
                }

                //副将数据.
                var servantInfo = new ServantInfo();

                //将副将添加到场景中。
                servantInfo.name_ = player.PlayerData.name_;
                servantInfo.pos_ = player.PlayerData.pos_;
                servantInfo.direction_ = player.PlayerData.direction_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.id_ = servantItemData.guid_;
                servantInfo.scene_id_ = this.sceneID;

                var servant = new OfflineServant(servantInfo, servantItemData, player);
                // The fight slot key becomes the batch id, so each fight slot forms its own batch
                // for PutDefendServant and isBatchOfflineServantDie; AddOfflineServant queues the
                // servant before its RoleID and AI are set.
                AddOfflineServant(enumer.Current.Key, servant);
                servant.RoleID = attrCfg.role_id_;
                servant.InitAiID(aiId);
                this.AddPreparingOjbect(servant);

                if (enumer.Current.Key < minIdx)
                {
                    minIdx = enumer.Current.Key;
                    firstServant = servant;
                }
            }

            player.CurrServant = firstServant;

            // Reserve servants are queued without being placed in any batch, so the batch methods
            // never touch them.
            enumer = assistServants.GetEnumerator();
            while (enumer.MoveNext())
            {
                var servantItemData = enumer.Current.Value;
                var attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                if (attrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + servantItemData.class_id_);
                    continue;
                }

                //副将数据.
                var servantInfo = new ServantInfo();

                //将副将添加到场景中。
                servantInfo.id_ = servantItemData.guid_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.scene_id_ = this.sceneID;

                var servant = new OfflineServant(servantInfo, servantItemData, player);
                servant.RoleID = attrCfg.role_id_;
                servant.InitAiID(aiId);
                this.AddPreparingOjbect(servant);
            }
        }

        /// <summary>
        /// 创建其他玩家的副将并添加到场景中.
        /// </summary>
        public override void CreateOtherPlayerServants(OtherPlayer player)
        {
            // Builds OtherServant objects directly from the player's item maps, without the guid
            // lookup the local version does; the AI id comes from each servant's role data.
            CalcFunctionHelper.Instance.CalcTotalAssistData(player.AssistServantItems, player.TotalAssistAttrs);

            var fightServants = player.FightServantItems;
            var assistServants = player.AssistServantItems;

            var enumer = fightServants.GetEnumerator();
            sbyte minIdx = 100;
            OtherServant firstServant = null;
            while (enumer.MoveNext())
            {
                var servantItemData = enumer.Current.Value;
                var attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                if (attrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + servantItemData.class_id_);
                    continue;
                }

                //副将数据.
                var servantInfo = new ServantInfo();

                //将副将添加到场景中。
                servantInfo.name_ = player.PlayerData.name_;
                servantInfo.pos_ = player.PlayerData.pos_;
                servantInfo.direction_ = player.PlayerData.direction_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.id_ = servantItemData.guid_;
                servantInfo.scene_id_ = this.sceneID;

                var servant = new OtherServant(servantInfo, servantItemData, player);
                servant.RoleID = attrCfg.role_id_;
                servant.InitAiID(servant.RoleData.ai_id_);
                this.AddPreparingOjbect(servant);

                // As in the local version, the smallest slot key below 100 selects the servant
                // that becomes CurrServant.
                if (enumer.Current.Key < minIdx)
                {
                    minIdx = enumer.Current.Key;
                    firstServant = servant;
                }
            }

            player.CurrServant = firstServant;

            enumer = assistServants.GetEnumerator();
            while (enumer.MoveNext())
            {
                var servantItemData = enumer.Current.Value;
                var attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                if (attrCfg == null)
                {
                    DebugHelper.Log("指定的副将配置不存在:" + servantItemData.class_id_);
                    continue;
                }

                //副将数据.
                var servantInfo = new ServantInfo();

                //将副将添加到场景中。
                servantInfo.id_ = servantItemData.guid_;
                servantInfo.camp_ = player.PlayerData.camp_;
                servantInfo.scene_id_ = this.sceneID;

                var servant = new OtherServant(servantInfo, servantItemData, player);
                servant.RoleID = attrCfg.role_id_;
                servant.InitAiID(servant.RoleData.ai_id_);
                this.AddPreparingOjbect(servant);
            }
        }

        /// <summary>
        /// 移除其他玩家的副将以及从场景中删除.
        /// </summary>
        public override void RemoveOtherPlayerServants(OtherPlayer player)
        {
            // Removes the servants listed in both of the player's item maps by guid and clears
            // CurrServant.
            var fightServants = player.FightServantItems;
            var assistServants = player.AssistServantItems;

            var enumer = fightServants.GetEnumerator();

            while (enumer.MoveNext())
            {
                var servantItemData = enumer.Current.Value;
                RemoveServant(servantItemData.guid_);
            }

            player.CurrServant = null;

            enumer = assistServants.GetEnumerator();

            while (enumer.MoveNext())
            {
                var servantItemData = enumer.Current.Value;
                RemoveServant(servantItemData.guid_);
            }
        }

        /// <summary>
        /// 执行玩家的添加操作.
        /// </summary>
        protected override bool DoAddPlayer(OtherPlayer player)
        {
            // A player the base class rejects is left as the base class left it.
            if (!base.DoAddPlayer(player))
                return false;

            // The player object stays hidden with a Hide limit and out of the camp index; its
            // servants stand for it in combat.
            player.Show(false);
            player.AddLimit(LimitTypes.Hide);
            RemoveObjectCampIndex(player);

            return true;
        }

        protected override bool DoAddServant(OfflineServant servant)
        {
            if (!base.DoAddServant(servant))
                return false;

            // An offline servant joins the camp index but is not activated here; PutDefendServant
            // or PutOfflineServantWithOutEnterSkill activates it.
            SetObjectCampIndex(servant);

            return true;

        }

        protected override bool DoAddServant(OtherServant servant)
        {
            if (!base.DoAddServant(servant))
                return false;

            // Only the owner's current servant is activated; other servants still join the camp
            // index below while inactive.
            if (servant == servant.Owner.CurrServant)
            {
                servant.Active = true;
            }

            SetObjectCampIndex(servant);

            return true;
        }

        protected override bool DoAddPlayer(LocalPlayer player)
        {
            if (!base.DoAddPlayer(player))
                return false;

            player.Show(false);
            player.AddLimit(LimitTypes.Hide);
            RemoveObjectCampIndex(player);

            return true;
        }

        protected override bool DoAddServant(LocalServant servant)
        {
            if (!base.DoAddServant(servant))
                return false;

            // The current local servant also becomes AppInstance.mainRole, so the rest of the app
            // treats that servant's game object as the main role.
            if (servant == servant.Owner.CurrServant)
            {
                servant.Active = true;
                AppInstance.mainRole = servant.Transform.gameObject;
            }

            SetObjectCampIndex(servant);

            return true;
        }

        /// <summary>
        /// 将玩家从场景中彻底移除.
        /// </summary>
        protected override void RemovePlayer(long id)
        {
            // An unknown id returns without any change.
            var player = this.GetPlayer(id);

            if (player == null)
                return;

            // The player is dropped from the lookup maps and its die events are unsubscribed
            // before Destroy, so no death callback reaches this scene for a destroyed player.
            this.players.Remove(id);

            var headTips = this.GetHeadTips();

            if (headTips != null)
                headTips.CollectHeadTips(player.Transform.gameObject);

            this.creatureInstanceIdxMap.Remove(player.GetInstanceID());
            this.RemoveObjectCampIndex(player);

            player.DieEvent -= this.OnCreatureDie;
            player.DieTimeOutEvent -= this.OnCreatureDieTimeOut;

            player.Destroy();

            // Servants are removed after the player is destroyed; any player that is not a
            // LocalPlayer is cast to OtherPlayer.
            if (player is LocalPlayer)
            {
                this.RemoveLocalPlayerServant((LocalPlayer)player);
            }
            else
            {
                this.RemoveOtherPlayerServants((OtherPlayer)player);
            }
        }


        #region Game Control Interface Implement
        /// <summary>
        /// 游戏开始,由游戏服务器发送的一个指令.
        /// </summary>
        protected override void OnStartGame()
        {
            base.OnStartGame();

            var fullPlayerData = this.GetRealLocalPlayer().FullPlayerData;

            // In local mode, or before the player's game stage reaches GAME_ON_INTROED, the real
            // local player is made host.
            if (LocalPlayerCfgHelper.Instance.localMode || fullPlayerData.game_stage_ < (int)PlayerGameStage.GAME_ON_INTROED)
            {
                this.SetHostPlayer(this.GetRealLocalPlayer().CreatureData.id_);
            }

            // The HUD clock is reset only when the UnsafeHUDWindow exists.
            var window = UIManager.Window<UnsafeHUDWindow>();

            if (window != null)
                window.ResetClock();

        }

        /// <summary>
        /// 返回城镇.
        /// </summary>
        public void ReturnTown()
        {
            FullPlayerInfo player = this.GetRealLocalPlayer().FullPlayerData;

            // The same condition as in OnStartGame picks the route: the local path fully respawns
            // the player and changes scene directly, the online path only asks the server with
            // LeaveRoom.
            if (LocalPlayerCfgHelper.Instance.localMode || player.game_stage_ < (int)PlayerGameStage.GAME_ON_INTROED)//如果是离线模式 或者是 自动战斗 直接发送切换场消息
            {
                this.GetRealLocalPlayer().DoRespawn(RespawnRecoveryTypes.RESPAWN_FULL);
                World.Instance.ChangeScene(player.scene_id_, 1);
            }
            else
            {
                GameServer.Instance.SendRpcCall("LeaveRoom");
            }
        }

        /// <summary>
        /// 切换场景.
        /// </summary>
        public override void ChangeScene(short sceneNo)
        {
            // The scene is not changed locally; an EnterRoom call with the scene number is sent to
            // the server.
            GameServer.Instance.SendRpcCall("EnterRoom", sceneNo);
        }

        public override void ChangeScene(short sceneNo, int x, int y, double dir)
        {
            // Same as the short overload, with the target position and direction added to the
            // EnterRoom call.
            GameServer.Instance.SendRpcCall("EnterRoom", sceneNo, x, y, dir);
        }

        /// <summary>
        /// 获取当前激活的本地副将,所有的副将都继承自角色对象,所以一定是一个Player.
        /// </summary>
        public override LocalServant GetActivedServant()
        {
            var player = this.GetRealLocalPlayer();

            // A null CurrServant comes back as null; a CurrServant that is not a LocalServant
            // makes this cast throw.
            return (LocalServant)player.CurrServant;
        }

        /// <summary>
        /// 执行切换副将命令
        /// </summary>
        public override void DoSwitchServant(Player player, long guid)
        {
            var fromServant = player.CurrServant;
            var toServant = this.GetServant(guid);

            // An unknown target guid leaves the current servant in place.
            if (toServant == null)
                return;

            toServant.Show(true);
            // The new servant takes over the old servant's position and direction, so the swap
            // happens on the spot.
            toServant.Pos = fromServant.Pos;
            toServant.Direction = fromServant.Direction;
            toServant.IsPlaySpawnSkill = true;
            toServant.Active = true;
            toServant.IsPlaySpawnSkill = true;
            // The position-sync list moves to the new servant and is emptied on the old one, so
            // only the active servant carries it.
            toServant.PosSyncToCreature.AddRange(fromServant.PosSyncToCreature);
            fromServant.PosSyncToCreature.Clear();

            player.CurrServant = toServant;
            // The new servant is made current, indexed and re-entered before the old one is
            // deactivated, hidden and unindexed.
            this.SetObjectCampIndex(toServant);
            toServant.ReEnterScene();

            fromServant.Active = false;
            fromServant.Show(false);
            this.RemoveObjectCampIndex(fromServant);

            DebugHelper.Log("切换副将.");

            // The base switch logic runs only after the swap here is done.
            base.DoSwitchServant(player, guid);
        }


        public override void DoSummonServant(Servant existServant, long servantGuid, Vector3 targetPos)
        {
            var servant = this.GetServant(servantGuid);

            // An unknown guid returns before the base summon runs.
            if (servant == null)
                return;

            base.DoSummonServant(existServant, servantGuid, targetPos);

            // After the base summon, the summoned servant plays its assist skill, given the
            // servant already on the field and the target position.
            servant.PlayAssistSkill(existServant, targetPos);

        }

        /// <summary>
        /// 执行出战一个副将.
        /// </summary>
        protected override void OnSummonLocalServant(Servant servant, long guid, Vector3 targetPos)
        {
            base.OnSummonLocalServant(servant, guid, targetPos);

            var window = UIManager.Window<UnsafeHUDWindow>();

            if (window != null)
            {
                // The cooldown for the summoned servant's assist skill starts in the HUD, keyed by
                // its guid, when that window exists.
                window.StartAssisSkillCD(guid);
            }
        }

        public override void OnObjectActive(BaseObject obj, bool isActive)
        {
            //基类方法中会启动或暂停动画的行为.
            base.OnObjectActive(obj, isActive);

            // Only deactivation is handled here; activation needs nothing beyond the base call.
            if (isActive)
                return;

            if (obj is LocalServant)
            {
                LocalServant localServant = (LocalServant)obj;

                var window = UIManager.Window<UnsafeHUDWindow>();

                if (window != null)
                {
                    // When a local servant is deactivated, its assist skill mask in the HUD is set
                    // to false, keyed by its id.
                    window.SetAssisSkillMask(localServant.CreatureData.id_, false);
                }
            }
        }

        #endregion

        public override bool ShowWaitRspPanel(bool flag, float delaytime, string message)
        {
            // SafeScene instances always use the base behaviour.
            if (this is SafeScene)
            {
                return base.ShowWaitRspPanel(flag, delaytime, message);
            }

            // While the local player is alive and the mission is not over, requests to show the
            // panel are dropped and only hide requests reach the base; both return true.
            if (GetRealLocalPlayer().IsAlive() && !this.missionOverFlag)
            {
                if (flag == false)
                {
                    base.ShowWaitRspPanel(flag, delaytime, message);
                    return true;
                }
                return true;
            }

            return base.ShowWaitRspPanel(flag, delaytime, message);
        }

        /// <summary>
        /// 请求重新连接服务器, 如果玩家存活,但是连接却断开了,那么就延迟一会获取发请求
        /// </summary>
        public override void RequestReconnect(string message)
        {
            // While the local player is alive and the mission is not over, the reconnect is
            // delayed; otherwise any pending delay is dropped and the base reconnect runs at once.
            if (GetRealLocalPlayer().IsAlive() && !this.missionOverFlag)
            {
                // The pending flag tells whether a reconnect is scheduled; only the first request
                // while alive and mid-mission schedules one.
                if (!this.reconnectPending)
                {
                    this.reconnectPending = true;
                    // TickCount is in milliseconds, so the delay is three seconds: a request at
                    // tick 10000 sets the deadline to 13000.
                    this.reconnectTimeTick = System.Environment.TickCount + 3000;
                    DebugHelper.Log("连接断开,稍候将重连...");
                }

                // Later requests in the same state return here and do not push the deadline back.
                return;
            }
            else
            {
                this.reconnectPending = false;
                base.RequestReconnect(message);
            }
        }

        /// <summary>
        /// 游戏帧.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // The delayed reconnect is checked once per frame, after the base update.
            this.UpdateReconnect();
        }

        /// <summary>
        /// 更新重连请求.
        /// </summary>
        private void UpdateReconnect()
        {
            // With a deadline of 13000, a frame at tick 13000 does nothing and the first frame at
            // tick 13001 or later reconnects.
            int tick = System.Environment.TickCount;
            // The deadline is compared by tick difference, so it fires once a reconnect is pending
            // and the current tick has passed it, even across TickCount wrap-around.
            if (this.reconnectPending && unchecked(tick - this.reconnectTimeTick) > 0)
            {
                // Clearing the pending flag before ReConnect makes this fire once per armed request.
                this.reconnectPending = false;
                this.ReConnect();
            }
        }

        /// <summary>
        /// 玩家副将死亡
        /// </summary>
        protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer)
        {
            base.OnLocalServantDie(servant, killer);

            // This class increments the count here and never resets it, so it counts every local
            // servant death for the scene's lifetime.
            ++this.localServantDeadCount;
        }

        /// <summary>
        /// 得到玩家副将死亡的数量
        /// </summary>
        internal short GetLocalServantDeadCount()
        {
            // Returns the number of local servant deaths counted by OnLocalServantDie.
            return this.localServantDeadCount;
        }
    }
}
