/*
 * Runs a mission (副本) fight: it drives the HUD, runs config-driven triggers stage by stage,
 * handles servant deaths and reports stage entry and mission results to the server by RPC. Global
 * triggers are copied from the mission config when the scene is initialized, and each stage's
 * triggers are copied when that stage is entered. Each Update checks the triggers while the game
 * is running, either when scene activity has marked them dirty or about once per second. A stage
 * change is only queued with ChangeStage and is applied after base.Update, so trigger events can
 * request one safely.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GameCommon;
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;

using GameData;
using GameData.DataDefs;

using GameWorld.NetMsgHandler;

using CoreSystem.Basis;
using CoreSystem.Assistant;

using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;


namespace GameWorld.Scene {

	/* 副本场景 */
	public class MissionScene : FightScene {
		/// <summary>
		/// Passed to UIManager.Show in Initialize; when the callback gets an UnsafeHUDWindow it
		/// stops its countdown, and any other window is ignored.
		/// </summary>
		private static WindowAsynHandler stopCountDownHandler = delegate(UIWindow win, object obj) {
			UnsafeHUDWindow ufhw = win as UnsafeHUDWindow;
			if(ufhw==null) {
				return;
			};
			ufhw.StopCountDown();
		};
		/// <summary>
		/// Subscribed to the static SceneMsgHandler.OperationEvent in Initialize and unsubscribed
		/// in Uninitialize; the two must stay paired so no handler from a finished scene stays
		/// attached.
		/// </summary>
		private NetOperationMgrGameScene netOperationMgr = new NetOperationMgrGameScene();
		/// <summary>
		/// -1 means no stage change is pending; ChangeStage stores a number, Update applies it, and
		/// DoChangeMissionStage sets it back to -1. UpdateTrigger also reads it to stop checking
		/// triggers once one has asked for a change.
		/// </summary>
		private int newStageNo = -1;

		private MissionCfgDataHelper missionCfg = null;
		private MissionStageCfgHelper currentMissionStage = null;
		/// <summary>
		/// Time.time at the last stage entry, which GetStageElapseTime subtracts from the current
		/// time.
		/// </summary>
		private float stageStartTime = 0.0f;
		/// <summary>
		/// Counts down in seconds; each time it drops below zero the triggers are checked even if
		/// nothing marked the scene dirty, so conditions that depend only on time still get
		/// checked.
		/// </summary>
		private float triggerExecuteDelay = 1.0f;
		/// <summary>
		/// Set by additions of servants, NPCs and players, by creature deaths and by skill stage
		/// changes; cleared whenever the triggers are checked.
		/// </summary>
		private bool sceneEventDirty = false;
		/// <summary>
		/// A fired global trigger is removed from this list, so it fires at most once per scene.
		/// </summary>
		private List<TriggerInfoHelper> sceneTriggers = new List<TriggerInfoHelper>();
		private List<TriggerInfoHelper> missionStageTriggers = new List<TriggerInfoHelper>();
		/// <summary>
		/// Shared by stage enter and leave events and by every trigger; self is set to the active
		/// servant before each run and Reset afterwards.
		/// </summary>
		private EventParams sceneEventRunParams = new EventParams();

		public MissionScene(int sceneID, SceneCfgDataHelper sceneCfg) : base(sceneID, sceneCfg) {
			this.missionCfg = sceneCfg.missionCfg;
		}

		/// <summary>
		/// Valid only after a stage has been entered; before that currentMissionStage is null.
		/// </summary>
		public MissionStageCfg CurrentStage { get { return currentMissionStage.data; } }

		public override void OnObjLoaded() {
			base.OnObjLoaded();
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				// 初始化助战替换技能
				ufhw.InitAssistSkill();
				ufhw.InitFightHeadData();
			}
		}

		protected override void OnStartGame() {
			base.OnStartGame();
			// Multiplied by 60, so a config value of 5 gives a 300-second countdown; a value of
			// zero leaves the countdown stopped.
			float duration = this.sceneCfg.data.entry_cfg_.duration_ * 60.0f;
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				ufhw.StopCountDown();
				if(duration!=0) {
					ufhw.StartCountDown(duration);
				}
			}
			// Only queues stage 1; it is entered at the end of the next Update.
			this.ChangeStage(1);
		}

		public override void OnEffectsLoaded() {
			base.OnEffectsLoaded();
			// 创建初始怪物
			CreateNpcByBatch(0);
			// 玩家数量不够的话，切换到等待开始的状态
			if(this.players.Count < this.sceneCfg.data.entry_cfg_.min_player_count_) {
				// The scene waits here until DoAddPlayer sees enough players and starts the game.
				this.sceneStage = SceneStageTypes.READY;
			} else {
				OnStartGame();
			}
		}

		public virtual void InitPlayerCamp(Player player) {
			// Every player gets camp 0, and IsEnemy compares only camps, so players never count as
			// enemies of each other.
			player.CreatureData.camp_ = 0;
		}

		public override void AddPreparingOjbect(BaseObject obj) {
			if(obj is Player) {
				InitPlayerCamp(obj as Player);
			}
			base.AddPreparingOjbect(obj);
		}

		public override void BuffOnPassiveShowCharacter(Creature creature, Creature other, ClientBuffData buff) {
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				BuffCfgData data = buff.cfgData.data;   
				if(data.show_character_==0) {
					return;
				}
				// show_creature_ 0 puts the word over the creature, and any other value puts it
				// over other; show_character_ 1 shows a gain word and any other nonzero value
				// shows a debuff word.
				Creature target = data.show_creature_==0 ? creature : other;  
				if(data.show_character_==1) {
					ufhw.GenerateGainWord(target.Pos, data.class_id_, ColorCfgHelper.Instance.GetColor("天赋增益"));
				} else {
					ufhw.GenerateDebuffWord(target.Pos, data.class_id_, ColorCfgHelper.Instance.GetColor("天赋减益"));
				}
			}
		}
		public override void AttrChangeShowCharacter(Vector3 pos, sbyte type, bool increase) {
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				int charType = 0;
				// Types 0, 2 and 1 map to bases 10, 20 and 30; any other type returns early.
				switch(type) {
					case 0: charType = 10;break;
					case 2: charType = 20;break;
					case 1: charType = 30;break;
					default: return;
				}
				// An increase adds 1 and a decrease adds 2, so type 1 decreasing gives 32.
				if(increase) {
					++charType;
				} else {
					charType += 2;
				}
			}
		}

		public override bool Initialize() {
			base.Initialize();
			SceneMsgHandler.OperationEvent += netOperationMgr.OnOperationFromNet;
			if(this.missionCfg!=null) {
				// References go into the scene's own list, so removing fired triggers leaves
				// missionCfg.globalTriggers untouched.
				for(int i=0; i<this.missionCfg.globalTriggers.Count; ++i) {
					this.sceneTriggers.Add(this.missionCfg.globalTriggers[i]);
				}
			}
			UIManager.Show<UnsafeHUDWindow>(stopCountDownHandler);
			// The HUD calls this static delegate. It plays the active servant's assist skill,
			// finds stage 1 of the level data for the servant's learned skill level, and applies a
			// hit with HitValue 99999 to every NPC through localOperationMgr.OnSkillHit. After
			// that it cancels the servant's skill and movement.
			UnsafeHUDWindow.killAllEnemyHandler = delegate() {
				LocalServant servant = GetActivedServant();
				servant.PlaySkill(SkillOpTypes.ASSIST_SKILL, Vector3.zero);
				int skillID = RoleCfgDataHelper.GetOpSkill(servant.RoleData, SkillOpTypes.ASSIST_SKILL);
				SkillCfgDataHelper cfgData = SkillCfgHelper.Instance.Get(skillID);
				LearnedSkill learnedSkillData = servant.ServantItemData.learned_skills_[skillID];
				int curLv = learnedSkillData.skill_level_;
				SkillLevelDataHelper levelData = cfgData.GetLevelData(curLv);
				SkillStageDataHelper stageData = levelData.GetStage(1);
				servant.DoAnimationStage(1201, 1);
				EventParams eventRunParams = new EventParams();
				eventRunParams.hurtEnable = true;
				eventRunParams.self = servant;
				eventRunParams.HitValue = 99999;
				eventRunParams.eventResults = new EventDataList();
				DataProvider.SceneObjProvider.ForEachNpc(delegate(Creature target, object[] parameters) {
					(eventRunParams.eventResults as List<EventData>).Clear();
					eventRunParams.other = target;
					GameEvents.EventsPool.TargetGetHit(eventRunParams);
					this.localOperationMgr.OnSkillHit(servant, cfgData, stageData, curLv, levelData, target, eventRunParams.eventResults);
				});
				servant.DoAnimationStage(1201, -1);
				servant.ForceCancelSkill();
				servant.CancelMove();
			};
			return true;
		}
		
		/// <summary>
		/// Reverses the setup in Initialize before the base class tears the scene down.
		/// </summary>
		public override bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID) {
			SceneMsgHandler.OperationEvent -= netOperationMgr.OnOperationFromNet;
			GuideManager.Instance.ClearGuideList();
			FlyTipsWindow.ActiveConnectTips(false);
			UIManager.Hide<UnsafeHUDWindow>();
			return base.Uninitialize(handler, newSceneID);
		}
		
		public override int GenBulletID() {
			// The local player's serial goes in the high bits and a running counter in the low 16
			// bits. For serial 3 and a counter that becomes 5, the result is 196608 | 5 = 196613.
			int playerSerialPerfix = GameSceneBase.LocalPlayerSerialNo;
			return (playerSerialPerfix<<16) | (++GameSceneBase.bulletIDBase);
		}

		public override void OnSkillStageChange(Creature creature, SkillCfgDataHelper cfgData, SkillStageDataHelper stageData, int skillLevel, EventDataList eventDataLst) {
			// A skill stage change only marks the triggers to be checked on the next update.
			this.sceneEventDirty = true;
		}

		public override void OnSkillStorePowerBegin(Creature creature, double duration) {
			base.OnSkillStorePowerBegin(creature, duration);
		}
		public override void OnSkillStorePowerLevel(Creature creature, int level) {
			base.OnSkillStorePowerLevel(creature, level);
		}
		public override void OnSkillStorePowerEnd(Creature creature) {
			base.OnSkillStorePowerEnd(creature);
		}
		public override void OnPlayUltSkill(Creature creature) {
			base.OnPlayUltSkill(creature);
		}
		public override void OnAngerValChange(Creature creature, int totalAngerVal, double duration) {
			// Only the local player's anger is shown on the HUD.
			if(creature is LocalPlayer) {
				UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
				if(ufhw!=null) {
					ufhw.OnAngerChange(totalAngerVal);
				}
			}
		}
		public void OnComboChange(int value) {
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				ufhw.AddComboCount(value);
			}
		}
		public override void Update() {
			// Triggers run only during the GAME stage, so a scene waiting in READY checks none.
			if(this.sceneStage==SceneStageTypes.GAME) {
				UpdateTrigger();
				this.sceneEventRunParams.Reset();
			}
			base.Update();
			// This runs after base.Update, so a stage change queued by a trigger or by OnStartGame
			// is applied in the same Update call.
			if(newStageNo!=-1) {
				DoChangeMissionStage();
			}
		}

		protected override bool DoAddServant(LocalServant servant) {
			if(!base.DoAddServant(servant)) {
				return false;
			}
			this.sceneEventDirty = true;
			return true;
		}

		protected override bool DoAddNpc(Npc npc) {
			if(!base.DoAddNpc(npc)) {
				return false;
			}
			this.sceneEventDirty = true;
			return true;
		}

		protected override bool DoAddPlayer(OtherPlayer player) {
			if(!base.DoAddPlayer(player)) {
				return false;
			}
			this.sceneEventDirty = true;
			// Reaching the minimum player count while in READY starts the game.
			if(this.sceneStage==SceneStageTypes.READY && this.players.Count >= this.sceneCfg.data.entry_cfg_.min_player_count_) {
				OnStartGame();
			}
			return true;
		}

		protected override void OnLocalServantDie(LocalServant servant, BaseObjectInfo killer) {   
			base.OnLocalServantDie(servant, killer);
			long newGuid=0;
			long curGuid = servant.CreatureData.id_;
			LocalPlayer me = GetRealLocalPlayer();
			// The first other fighting servant in enumeration order that exists locally and is
			// alive becomes the switch target.
			Map<sbyte, ServantRune> fightList = me.FullPlayerData.servant_bag_data_.fight_servant_guid_;
			Map<sbyte, ServantRune>.Enumerator iter = fightList.GetEnumerator();
			while(iter.MoveNext()) {
				if(curGuid==iter.Current.Value.guid_) {
					continue;
				}
				LocalServant newServant = GetLocalServant(iter.Current.Value.guid_);
				if(newServant==null) {
					continue;
				}
				if(newServant.IsAlive()) {
					newGuid = iter.Current.Value.guid_;
					break;
				}
			}
			if(newGuid!=0) {
				// 清空切换CD
				me.FlushSwitchCD();
				servant.PlaySwitchSkill(true, newGuid);
			} else {
				// No living servant is left: a player who has not reached GAME_ON_INTROED goes
				// back to login, and anyone else is offered a respawn.
				me.IsAllServantDie = true;

				// 强制结束战斗
				if(me.FullPlayerData.game_stage_ < (int)PlayerGameStage.GAME_ON_INTROED) {
					ReturnLogin();
				} else {
					this.OnReliveWindowShow();
				}
			}
		}
		public virtual void OnReliveWindowShow() {
			GlobalConstCfgHelper gcc = GlobalConstCfgHelper.Instance;
			int costItemNo = gcc.respawn_item_id_;
			// The cost grows with each respawn; with a base of 1, an increase of 2 and 3 earlier
			// respawns it is 1 + 2 × 3 = 7.
			int cost = gcc.respawn_item_count_ + gcc.respawn_item_increase_count_ * this.eventCounter.RespawnTimes;
			UIManager.Show<ReliveWindow>(cost, this.eventCounter.RespawnTimes);
		}

		protected override void OnOtherServantDie(OtherServant servant, BaseObjectInfo killer) {
			base.OnOtherServantDie(servant, killer);
			
		}

		public override void OnCreatureDie(Creature creature, BaseObjectInfo killer) {
			base.OnCreatureDie(creature, killer);
			this.sceneEventDirty = true;
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				short classID = 0;
				// Only NPC deaths are reported to the HUD. Any creature that is neither a
				// LocalServant nor an OtherServant is cast to Npc, so other creature types would
				// throw here.
				if(creature is LocalServant) {
					classID = (creature as LocalServant).ServantItemData.class_id_;
				} else if(creature is OtherServant) {
					classID = (creature as OtherServant).ServantData.class_id_;
				} else {
					classID = NpcIDPolicy.GetClassID(((Npc)creature).NpcData.id_);
					ufhw.RegionDie(classID);
				}
			}
		}
		protected override void OnNpcDie(Npc npc, BaseObjectInfo killer) {
			base.OnNpcDie(npc, killer);
			// An elite_type_ of 3 or more plays the boss death effect on the active servant.
			if(npc.NpcData.elite_type_ >= 3) {
				GetActivedServant().Effection.Play(GlobalConstCfgHelper.Instance.boss_die_effect_, "");
			}
		}

		public override void OnCreatureRespawn(Creature creature, RespawnTypes respawnType, RespawnRecoveryTypes recoveryType) {
			base.OnCreatureRespawn(creature, respawnType, recoveryType);
		}
		
		public override EnemyResult IsEnemy(Creature creature, Creature target) {
			if(creature.CreatureData.camp_ != target.CreatureData.camp_) {
				return EnemyResult.IS_ENEMY;   
			} else {
				return EnemyResult.NOT_ENEMY;
			}
		}

		public float GetStageElapseTime() {
			return Time.time - this.stageStartTime;
		}

		/// <summary>
		/// Several calls before the next Update overwrite each other, and only the last stage
		/// number is entered.
		/// </summary>
		public void ChangeStage(int newStageNo) {
			this.newStageNo = newStageNo;
		}
		/// <summary>
		/// The previous stage's leave events and the event counter reset happen before the new
		/// stage's enter events.
		/// </summary>
		public void DoChangeMissionStage() {
			LeaveMissionStage();
			EnterMissionStage(newStageNo);
			this.newStageNo = -1;
		}

		public virtual void SetMissionCompleted(bool isPassed) {
			// Only the first result counts; later calls return until missionOverFlag is cleared
			// elsewhere.
			if(missionOverFlag) {
				return;
			}
			missionOverFlag = true;
			// 显示等待界面
			this.ShowWaitRspPanel(true);

			// A pass asks the server to check completion, passing the HUD's cost time. A failure
			// sends the player back to login before GAME_ON_INTROED, and otherwise reports the
			// failure. OnMissionReward later closes the wait panel.
			if(isPassed) {
				GameServer.Instance.SendRpcCall("CheckMissionComplete", isPassed, UnsafeHUDWindow.costTime);
			} else {
				if(GetRealLocalPlayer().FullPlayerData.game_stage_ < (int)PlayerGameStage.GAME_ON_INTROED) {
					World.Instance.GameScene.ReturnLogin();
				} else {
					GameServer.Instance.SendRpcCall("MissionFailed");
				}
			}
		}

		public override void OnMissionReward(SceneMissionReward rewardData) {
			// 关闭等待界面 
			this.ShowWaitRspPanel(false);
			// 显示结算界面
			UIManager.Hide<FightGuideWindow>();
			UIManager.Hide<ReliveWindow>();
			UIManager.Show<MissionRewardWindow>(rewardData);
		}

		private void EnterMissionStage(int stageNo) {
			// Any exception, for example no stage for that number, is caught and only logged.
			try {
				MissionStageCfgHelper stage = missionCfg.stages[stageNo];
				this.currentMissionStage = stage;
				this.stageStartTime = Time.time;
				// 进入新Stage，执行事件
				this.sceneEventRunParams.self = GetActivedServant();
				if(stage.enterEvents!=null) {
					stage.enterEvents.Execute(this.sceneEventRunParams);
				}
				this.sceneEventRunParams.Reset();
				// 初始化Mission触发器
				this.missionStageTriggers.Clear();
				// Replaces the previous stage's triggers completely.
				for(int i=0; i<stage.triggers.Count; ++i) {
					this.missionStageTriggers.Add(stage.triggers[i]);
				}
				// The server gets the stage_no_ from the stage config, not the lookup key.
				GameServer.Instance.SendRpcCall("MissionEnterStage", currentMissionStage.data.stage_no_);
				DebugHelper.Log("Enter Stage:" + stageNo);
			} catch {
				DebugHelper.Log("Enter Stage Error:" + stageNo);
			}
		}
		
		private void LeaveMissionStage() {
			// 离开上一个Stage并执行事件
			this.sceneEventRunParams.self = GetActivedServant();
			if(this.currentMissionStage!=null && this.currentMissionStage.leaveEvents!=null) {
				this.currentMissionStage.leaveEvents.Execute(this.sceneEventRunParams);
			}
			this.sceneEventRunParams.Reset();
			// 清空计数统计
			this.eventCounter.Reset();
		}

		private void UpdateTrigger() {
			// At 0.016 seconds per frame the delay falls below zero after about 63 frames; it is
			// then reset to 1 and the triggers are checked whether or not the scene is dirty.
			this.triggerExecuteDelay-=Time.deltaTime;
			if(this.triggerExecuteDelay<0.0f) {
				this.triggerExecuteDelay = 1.0f;
			} else if(this.sceneEventDirty==false) {
				return;
			}
			this.sceneEventDirty = false;
			// 执行触发器
			this.sceneEventRunParams.self = GetActivedServant();
			for(int i=0; i<this.sceneTriggers.Count; ++i) {
				TriggerInfoHelper trigger = this.sceneTriggers[i];
				// A trigger with no conditions fires the first time triggers are checked;
				// otherwise the condition result is converted to bool.
				if(trigger.conditions==null || Convert.ToBoolean(trigger.conditions.Execute(this.sceneEventRunParams))) {
					if(trigger.events!=null) {
						trigger.events.Execute(this.sceneEventRunParams);
					}
					// If a trigger's events requested a stage change, evaluation stops at once.
					// The fired global trigger is removed and the stage's trigger list is rebuilt
					// on the next Update.
					if(newStageNo!=-1) {
						this.sceneTriggers.RemoveAt(i);
						return;
					} else {
						// Decrementing i after RemoveAt keeps the next trigger from being skipped.
						this.sceneTriggers.RemoveAt(i--);
					}
				}
			}
			for(int i=0; i<this.missionStageTriggers.Count; ++i) {
				TriggerInfoHelper trigger = this.missionStageTriggers[i];
				if(trigger.conditions==null || Convert.ToBoolean(trigger.conditions.Execute(this.sceneEventRunParams))) {
					if(trigger.events!=null) {
						trigger.events.Execute(this.sceneEventRunParams);
					}
					// Unlike in the global loop, a fired stage trigger that asks for a stage
					// change is not removed here.
					if(newStageNo!=-1) {
						return;
					} else {
						this.missionStageTriggers.RemoveAt(i--);
					}
				}
			}
		}

		protected override void OnSwitchLocalServant(long guid) {
			base.OnSwitchLocalServant(guid);
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				ufhw.ResetCurFightLocalServant(guid);
			}
		}
		
		/// <summary>
		/// The base method is not called; only the HUD is told that the switch finished.
		/// </summary>
		public override void OnSwitchSkillEnd(Creature creature) {
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				ufhw.OnSwitchComplete();
			}
		}

		public void ShowPauseButton(bool flag) {
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw!=null) {
				ufhw.ShowPauseButton(flag);
			}
		}
		/// <summary>
		/// parameters[0] selects the target type. KILL_ALL reads a count, KILL_MONSTER reads a
		/// class id and a count, PROTECT_MONSTER reads a class id, and KILL_BOSS and
		/// DESTROY_BUILDING read ids from index 1 to the end. Unknown types are ignored.
		/// </summary>
		public void SetMissionTarget(params object[] parameters) {
			short flag = Convert.ToInt16(parameters[0]);
			UnsafeHUDWindow ufhw = UIManager.Window<UnsafeHUDWindow>();
			if(ufhw == null) {
				return;
			}
			switch((MissionTargetTypeEnum)flag) {
			case MissionTargetTypeEnum.KILL_ALL:
				int value = Convert.ToInt32(parameters[1]);
				ufhw.RegionTargerInfo(new MissionTargetElementKillNumData(value));
				break;
			case MissionTargetTypeEnum.KILL_MONSTER:
				// Values are read as unsigned 16-bit and cast to short, so 40000 becomes -25536.
				short targetClassID = (short)Convert.ToUInt16(parameters[1]);
				int count = Convert.ToInt32(parameters[2]);
				ufhw.RegionTargerInfo(new MissionTargetElementKillMonsterData(targetClassID, count));
				break;
			case MissionTargetTypeEnum.KILL_BOSS:
				List<short> bossIDs = new List<short>();
				for(int i=1; i<parameters.Length;++i) {
					short bossID = (short)Convert.ToUInt16(parameters[i]);
					bossIDs.Add(bossID);
				}
				ufhw.RegionTargerInfo(new MissionTargetElementKillBossData(bossIDs));
				break;
			case MissionTargetTypeEnum.PROTECT_MONSTER:
				short protectClassID = (short)Convert.ToUInt16(parameters[1]);
				ufhw.RegionTargerInfo(new MissionTargetElementProtectData(protectClassID));
				break;
			case MissionTargetTypeEnum.DESTROY_BUILDING:
				List<short> buildings = new List<short>();
				for(int i=1; i<parameters.Length;++i) {
					short bID = (short)Convert.ToUInt16(parameters[i]);
					buildings.Add(bID);
				}
				ufhw.RegionTargerInfo(new MissionTargetElementDestroyBuildingData(buildings));
				break;
			}
		}
	}//end core class

}//end namespace
