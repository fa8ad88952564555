/*
 * Turns UI events into game actions. Init registers one handler per UiEventTypes value with
 * UiEventsDispatcher. Most handlers unpack their positional object[] arguments and pass them to
 * GameServer.Instance.SendRpcCall under a fixed remote method name, sometimes reordering them or
 * adding constant arguments. A smaller group acts locally: it changes or opens scenes, revives
 * servants, or casts skills, and several of these choose between a local path and a server request
 * by LocalPlayerCfgHelper.Instance.localMode. The handlers keep no state of their own and read
 * World, DataProvider and UIManager when they are called, so handlers that depend on the scene
 * check its type first.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GameCommon;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface;
using UserInterface.Events;
using UserInterface.Data;
using UserInterface.Basis;
using UserInterface.Windows;
using GameObj;
using GameWorld.Scene;
using GameObj.Configs;
using GameCommon.Serialize;
namespace GameWorld.UiEvents
{
	/// <summary>
	/// Holds every UI-event handler as an instance method, so that Init can register them with the
	/// dispatcher as delegates bound to a single object.
	/// </summary>
	public class UiEventsHandler
	{
		/// <summary>
		/// Backing field for the lazily created shared instance; it stays null until Instance is
		/// first read.
		/// </summary>
		private static UiEventsHandler instance;
		
		public UiEventsHandler ()
		{
		}

		/// <summary>
		/// Creates the shared handler on first read and returns that same object afterwards. Other
		/// code reaches the registered handlers through this object.
		/// </summary>
		public static UiEventsHandler Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UiEventsHandler();
				}
				
				return instance;
			}
		}

		/// <summary>
		/// Connects each UI event type to its handler. No handler here is reached by a dispatched
		/// event until this has run, so it must be called before the UI starts raising these
		/// events. Some registrations wrap the method in an explicit UiEventHandler and others pass
		/// a method group; the compiler converts both into the same delegate.
		/// </summary>
		public void Init()
		{
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.LOGIN, new UiEventHandler(OnLoginEvent));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SKILL_LEVELUP, new UiEventHandler(OnSkillLevelUpEvent));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TRAIN, new UiEventHandler(OnTrainRequest));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TRAIN_RESET, new UiEventHandler(OnResetTrainRequest));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TRANSENERGY, new UiEventHandler(this.OnTransEnergyRequest));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_LIFE, new UiEventHandler(OnBuyLife));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHANGSERVANT, new UiEventHandler(OnChangeServant));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CAST_SERVANT_SPELL, new UiEventHandler(OnCastServantSpell));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.ABANDOM_TREATMENT, new UiEventHandler(OnBandomTreatment));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHECK_MISSION_COMPLETE, new UiEventHandler(OnCheckMissionComplete));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EXITACTIVIYSCENE, new UiEventHandler(OnExitActiviyScene));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SERVANT_INHENIT, new UiEventHandler(OnServantInherit));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CONVANT_INHENIT, new UiEventHandler(OnConvantInherit));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SERVANT_PROMOTE, new UiEventHandler(OnServantPromote));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EQUIP_STRENGTHEN, new UiEventHandler(OnEquipStrengthen));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EQUIP_STARUP, new UiEventHandler(OnEquipStarUp));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EQUIP_FUSION, new UiEventHandler(OnEquipFusion));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.LEAVE_ROOM, new UiEventHandler(OnLeaveRoom));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RETURN_SELECT, new UiEventHandler(OnReturnSelectPlayerPanel));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RECRUIT_TEST, new UiEventHandler(OnRecruitPanel));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHANGE_EQUIP, new UiEventHandler(OnRequestChangeEquip));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COVENANT_RECRUIT, new UiEventHandler(OnCovenantRecruit));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.AUTO_MISSION, new UiEventHandler(OnRequestAutoMission));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SELECT_MISSION_REWARD, new UiEventHandler(OnSelectMissionReward));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SELECT_MISSION_REWARD_GOLD, new UiEventHandler(OnSelectMissionRewardGold));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.USE_ITEM, new UiEventHandler(OnUseItem));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.USE_GILF, new UiEventHandler(OnUseGift));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HANDSEL_REQUESTSERVANT, new UiEventHandler(OnRequestHandselServant));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.LEVEL_UP_TALENT, new UiEventHandler(OnLevelUpTalent));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.REPLACE_TALENT, new UiEventHandler(OnReplaceTalent));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_COMMODITY, new UiEventHandler(OnBuyCommodity));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_COMMODITY_BYITEM, new UiEventHandler(this.BuyCommodityByItem) );
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GETBATTLEREWARD, new UiEventHandler(OnGetBattleReward));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_PLAY_TWO_FINGER_SKILL, new UiEventHandler(this.OnPlayTwoFingerSkill));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DELIVER_DAILY_TASK, new UiEventHandler(this.OnDeliverDailyTask));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DELIVER_ACHIEVEMENT_TASK, new UiEventHandler(this.OnDeliverAchievementTask));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SEND_CDKEY_EXCHANGE, new UiEventHandler(this.OnSendCDKeyExchange));
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.PLAYER_REQUEST_PVP_ENTER_ROOM, new UiEventHandler(OnPlayerRequestPvPEnterRoom));
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_EQUIPGROWUP, this.UIEquipGrowUp);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GUIDE_END, this.OnGuideEnd);
            //获取主活动奖励请求
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GETREWARD_MAIN_ACTIVITY, this.OnGetMainReward);
            //通知服务器打开升级活动面板请求
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.ENTER_ACTIVITY, this.OnEnterJBPActivity);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GETREWARD_ACTIVITY, this.OnGetReward);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SIGNUP, this.OnSignUp);
            //报名活动
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.OPEN_REMARK, this.OnOpenSignUp);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_SHOW_LEVEL_UP_PANEL, this.OnShowLevelUpPanel);

            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.FLUSH_RECRUIT, this.FlushRecruitData);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_OPEN_SHOP_WINDOW, this.OnOpenShopWindow);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UI_OPEN_BB_WINDOW, this.OnOpenBulletinBoardWindow);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MATCH_BEGIN, this.MatchBegin);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MATCH_CANCEL, this.MatchCancel);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MATCH_CONFIRM, this.MatchConfirm);
			//报名房间
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.ENTER_ROOM, this.OnEnterRoom);
            // 玩家请求吃道具活动结果
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.EatMeatActivity, this.OnEatActivity);
            //领取vip宝箱
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUG_VIP_BOX, this.OnBugVipBox);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.VIP_TEST_LEVEL, this.OnTestVipLevel);
            //恶魔大厅请求回血
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_RECOVER, this.OnDFRecover);
            //恶魔大厅购买buff
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_BUG_ATTR, this.OnDFBuyAttr);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GM_ORDER, this.OnGameOrder);
			//请求放弃恶魔大厅
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_GIVEUP, this.OnDfGiveUp);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.QUERY_SHOP_ITEM_PRICE, this.OnQueryShopItemPrice);
			// 内政 购买任务包
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.BUY_MISSION_INFO_ITEM, this.OnBuyMissionInfoItem);
			// 请求各管事部门任务重置
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RESET_MISSION_LIMIT, this.OnResetMissionLimit);
            //发送世界聊天信息
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CHAT_MESSAGE, this.OnSendChatMessage);
            //提交皇榜任务
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SUBIMIT_EMPEROR_TASK, this.OnSubmitEmperorTask);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.TEST_RECHARGE, this.OnTestRecharge);

			//霸道相关
			//增加防守武将
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEFEND_HERO_ADD, this.OnHegemonyDefendHeroAdd);
			//增加帅营武将
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SHUAIYING_HERO_ADD, this.OnHegemonyShuaiYingHeroAdd);
			//帅营出披风
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SHUAIYING_FINISH, this.OnHegemonyShuaiYingFinish);
			//帅营立即完成
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SHUAIYING_FINISH_IMMEDIATE, this.OnHegemonyShuaiYingFinishImmediately);
			//更新排行榜
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.UPDATE_RANK_LIST, this.OnUpdateRankList);
			// 增加资源武将
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SERVANT_RES, this.OnOnHegemonyResHeroAdd);
			//匹配
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEPART_MATCH, this.OnHegemonyMatch);
			//霸道
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEPART_MATCH_CONFIRM, this.OnHegemonyMatchConfirm);
			//撤下防守
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_CANCEL_DEFEND, this.OnHegemonyCancelDefend);
			//撤下资源武将
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_CANCEL_RES, this.OnHegemonyCancelRes);
			//霸道建筑升级
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, this.OnHegemonyBuildingLevelUp);
			//霸道领取资源
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_GAIN_RES, this.OnHegemonyGainRes);
			//霸道取消匹配
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_DEPART_CANCEL, this.OnHegemonyCancelMatch);
			//换防守武将
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SWICH_SERVANT, this.OnHegemonySwitchServant);
			//换资源武将
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_SWITCH_RES_SERVANT, this.OnHegemonySwitchResServant);
			//Pvp详情
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COMMIT_PVP_DETAIL_DATA, this.OnCommitPvpDetailData);
			//Df详情
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COMMIT_DF_DETAIL_DATA, this.OnCommitDfDetailData);
			// 继承更装
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.SERVANT_INHENIT_DOWNEQUIP, this.OnInheritDownEquip);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COMMIT_HEGEMONY_DETAIL_DATA, this.OnCommitHegemonyDetailData);
			// 神秘商店
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_EAT_EQUIP, this.OnMysterEatEquip);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_FLUSH_SHOP, this.OnMysterFlushShop);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_ENTER_SHOP, this.OnMysterEnterShop);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_BUY_ITEM, this.OnMysterBuyItem);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_EAT_SERVANT, this.OnMysterEatServant);
			//霸道棋盘
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.HEGEMONY_UPDATE_DATA, this.OnUpdateHegemonyData);
			//邮件系统
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GET_EMAILBODY, this.OnGetEmailBody);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.CLEAR_READEMAIL, this.OnClearReadEmail);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.GET_EMAILATTACHMENT, this.OnGetEmailAttachment);
			//签到
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COST_SIGN_UP, this.OnCostSignUp);
			//寻访
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RECRUIT_SOUL_ONE, this.OnRcruitSoulOne);
			//交换位置
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RECRUIT_SOUL_SET_POS, this.OnRecruitSoulSetPosition);
			//神秘商店，使用碎片
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.MYSTERY_EAT_SOUL, this.OnMysterEatSoul);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.DF_ACTIVITY_MATCH, OnDFActivityMatch);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.COMMIT_BATTLE_DETAIL_DATA, this.OnCommitBattleDetailData);
			UiEventsDispatcher.Instance.RegHandler(UiEventTypes.ENTER_DRAGON_TOWER, this.OnEnterDragonTowerNext);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.REQUEST_OFFLINE_PVP_LIST_DATA, this.OnRequestOfflinePvPListData);
            UiEventsDispatcher.Instance.RegHandler(UiEventTypes.RESET_SERVANT_POS, this.OnResetServantPos);
		}

		/// <summary>
		/// Takes no arguments from the event and asks the server to move the player into the dragon
		/// tower activity room.
		/// </summary>
		public void OnEnterDragonTowerNext(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("TransportDragonActivityRoom", new object[0]);
		}

		/// <summary>
		/// Passes the caller's VarParamList to the server unchanged as the only RPC argument.
		/// parmeters[0] must be a boxed VarParamList, or the cast throws InvalidCastException.
		/// </summary>
		public void OnMysterEatSoul(params object[] parmeters)
		{
			VarParamList vars = (VarParamList)parmeters[0];
			GameServer.Instance.SendRpcCall("ConvenantInfernalSoul", new object[]{vars});
		}
		public void OnDFActivityMatch(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("DragonTowerMoveForward", new object[0]);
		}
		/// <summary>
		/// Expects the arguments as (sbyte type, long guid). The hard casts unbox, so each value
		/// must have been boxed as exactly that type; a boxed int in place of the sbyte fails with
		/// InvalidCastException.
		/// </summary>
		public void OnRecruitSoulSetPosition(params object[] parmeters)
		{
			sbyte type = (sbyte)parmeters[0];
			long guid = (long)parmeters[1];
			GameServer.Instance.SendRpcCall("SeekHeroSetColumn", new object[]{type,guid});
		}
		/// <summary>
		/// Sends a type and a cost selector, both of which must be boxed sbytes, to SeekHero in the
		/// same order they arrived.
		/// </summary>
		public void OnRcruitSoulOne(params object[] parmeters)
		{
			sbyte type = (sbyte)parmeters[0];
			sbyte cost = (sbyte)parmeters[1];
			GameServer.Instance.SendRpcCall("SeekHero", new object[]{type,cost});
		}
		public void OnUpdateHegemonyData(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("UpdateHegemonyData",new object[0]);
		}
		/// <summary>
		/// Forwards the caller's list of equipment to SplitEquip unchanged. The list's layout is
		/// whatever the caller built; this method does not inspect it.
		/// </summary>
		public void OnMysterEatEquip(params object[] parmeters )
		{
			VarParamList vars = (VarParamList)parmeters[0];
			GameServer.Instance.SendRpcCall("SplitEquip", new object[]{ vars });
		}
		/// <summary>
		/// Forwards a VarParamList of servants to ServantInfernalSoul unchanged, just as the
		/// equipment and soul variants do with their own RPC names.
		/// </summary>
		public void OnMysterEatServant(params object[] parmeters )
		{
			VarParamList vars = (VarParamList)parmeters[0];
			GameServer.Instance.SendRpcCall("ServantInfernalSoul", new object[]{vars});
		}
		public void OnMysterFlushShop(params object[] parmeters)
		{
			//神秘商店刷新
			GameServer.Instance.SendRpcCall("RefreshSecretCommodity",new object[0]);
		}
		/// <summary>
		/// Sends the client's last known update time so the server can compare it with its own shop
		/// state. The value must be a boxed long.
		/// </summary>
		public void OnMysterEnterShop(params object[] parmeters)
		{
			long lastUpdateTime = (long)parmeters[0];
			GameServer.Instance.SendRpcCall("GetSecretShopInfo",new object[]{lastUpdateTime});
		}
		/// <summary>
		/// Expects (sbyte shelfID, int commitId) and sends them to BuySecretCommodity in that
		/// order.
		/// </summary>
		public void OnMysterBuyItem(params object[] parmeters)
		{
			sbyte shelfID = (sbyte)parmeters[0];
			int commitId = (int)parmeters[1];
			GameServer.Instance.SendRpcCall("BuySecretCommodity",new object[]{shelfID,commitId});
		}
		/// <summary>
		/// This and the three detail handlers below differ only in the sbyte rank-type code they
		/// pair with the player id. Each sends (type, playerid) to GetRankServantByPlayerID.
		/// </summary>
		public void OnCommitHegemonyDetailData(params object[] parmeters)
		{
			long playerid = (long)parmeters[0];
			// 霸道
			sbyte type = 20;
			GameServer.Instance.SendRpcCall("GetRankServantByPlayerID",new object[] {type, playerid});
		}
		public void OnCommitDfDetailData(params object[] parmeters)
		{
			long playerid = (long)parmeters[0];
			// 恶魔大厅排行
			sbyte type = 0;
			GameServer.Instance.SendRpcCall("GetRankServantByPlayerID",new object[] {type, playerid});
		}
		public void OnCommitBattleDetailData(params object[] parmeters)
		{
			long playerid = (long)parmeters[0];
			sbyte type = 24;
			GameServer.Instance.SendRpcCall("GetRankServantByPlayerID",new object[] {type, playerid});
		}
		public void OnCommitPvpDetailData(params object[] parmeters)
		{
			long playerid = (long)parmeters[0];
			sbyte type = 8;
			GameServer.Instance.SendRpcCall("GetRankServantByPlayerID",new object[] {type, playerid});
		}
		/// <summary>
		/// Moves a resource servant from a current slot (curType, curPos) to a destination slot
		/// (desType, desPos). Five arguments are expected in the order shown, and they are
		/// forwarded in that same order to SetResidenceServant.
		/// </summary>
		public void OnHegemonySwitchResServant(params object[] parmeters)
		{
			sbyte curType = (sbyte) parmeters [0];
			sbyte curPos = (sbyte) parmeters [1];
			long guid = (long)parmeters [2];
			sbyte desType = (sbyte) parmeters [3];
			sbyte desPos = (sbyte) parmeters [4];
			GameServer.Instance.SendRpcCall("SetResidenceServant",new object[]{curType,curPos,guid,desType,desPos});
		}
		/// <summary>
		/// Same five-argument layout as the resource switch above, sent to SetDefendServant.
		/// OnHegemonyDefendHeroAdd uses this RPC too, but passes -1 for the current slot.
		/// </summary>
		public void OnHegemonySwitchServant(params object[] parmeters)
		{
			sbyte curType = (sbyte) parmeters [0];
			sbyte curPos = (sbyte) parmeters [1];
			long guid = (long)parmeters [2];
			sbyte desType = (sbyte) parmeters [3];
			sbyte desPos = (sbyte) parmeters [4];
			GameServer.Instance.SendRpcCall("SetDefendServant",new object[]{curType,curPos,guid,desType,desPos});
		}
		public void OnHegemonyCancelMatch(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("CancelHegemonyMatch",new object[0]);
		}
		/// <summary>
		/// Expects one boxed sbyte resource type and sends it as the only argument.
		/// </summary>
		public void OnHegemonyGainRes(params object[] parmeters)
		{
			sbyte type = (sbyte) parmeters [0];
			GameServer.Instance.SendRpcCall("HegemonyGainResource",new object[]{type});
		}
		public void OnHegemonyBuildingLevelUp(params object[] parmeters)
		{
			sbyte type = (sbyte) parmeters [0];
			GameServer.Instance.SendRpcCall("HegemonyBuildLevelUp",new object[]{type});
		}
		/// <summary>
		/// Expects (sbyte type, sbyte pos) that identify the slot to clear, and sends them in that
		/// order.
		/// </summary>
		public void OnHegemonyCancelRes(params object[] parmeters)
		{
			sbyte type = (sbyte) parmeters [0];
			sbyte pos = (sbyte) parmeters [1];
			GameServer.Instance.SendRpcCall ("CancelResidenceServant",new object[]{type,pos});
		}
		public void OnHegemonyCancelDefend(params object[] parmeters)
		{
			sbyte type = (sbyte) parmeters [0];
			sbyte pos = (sbyte) parmeters [1];
			GameServer.Instance.SendRpcCall ("CancelDefendServant",new object[]{type,pos});
		}
		/// <summary>
		/// Sends the single sbyte confirmation type to ComfirmHegemonyMatch; the RPC name is passed
		/// exactly as the server call expects it.
		/// </summary>
		public void OnHegemonyMatchConfirm(params object[] parmeters)
		{
			sbyte type = (sbyte) parmeters [0];
			GameServer.Instance.SendRpcCall ("ComfirmHegemonyMatch", new object[]{type});
		}
		/// <summary>
		/// Uses the SendRpcCall overload without an argument array; the handler ignores any event
		/// parameters.
		/// </summary>
		public void OnHegemonyMatch(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall ("HegemonyMatchPlayer");
		}
		/// <summary>
		/// Reads only indices 2 to 4, so the caller must supply at least five entries even though
		/// the first two are never sent. The current slot is sent as (-1, -1), which makes this
		/// call differ from the switch call that shares the RPC. Example: parmeters {x, y,
		/// (sbyte)1, (sbyte)3, 42L} sends {-1, -1, 42, 1, 3}.
		/// </summary>
		public void OnOnHegemonyResHeroAdd(params object[] parmeters)
		{
			sbyte resType = (sbyte) parmeters [2];
			sbyte resPos = (sbyte) parmeters [3];
			long guid = (long) parmeters [4];
			// The explicit (sbyte) casts keep the -1 values as sbyte when boxed; a bare -1 would
			// box as int.
			GameServer.Instance.SendRpcCall ("SetResidenceServant",new object[]{(sbyte)(-1),(sbyte)(-1),guid,resType,resPos});
		}
		/// <summary>
		/// Sends the rank list type together with the last refresh time the client holds. The
		/// arguments must be a boxed sbyte and a boxed long.
		/// </summary>
		public void OnUpdateRankList(params object[] parmeters)
		{
			sbyte type = (sbyte) parmeters [0];
			long lastFlushtime = (long) parmeters [1];
			GameServer.Instance.SendRpcCall ("SendGetRankListReq", new object[]{type,lastFlushtime});
		}
		/// <summary>
		/// Both ShuaiYing finish handlers take one sbyte position and differ only in the RPC name
		/// they call.
		/// </summary>
		public void OnHegemonyShuaiYingFinish(params object[] parmeters)
		{
			sbyte pos = (sbyte)parmeters [0];
			GameServer.Instance.SendRpcCall("PracticeServantFinish",new object[]{pos});
		}
		public void OnHegemonyShuaiYingFinishImmediately(params object[] parmeters)
		{
			sbyte pos = (sbyte)parmeters [0];
			GameServer.Instance.SendRpcCall("PracticeServantFinishImmediately",new object[]{pos});
		}
		/// <summary>
		/// Expects (sbyte position, long servant guid) and sends them to PracticeServant in that
		/// order.
		/// </summary>
		public void OnHegemonyShuaiYingHeroAdd(params object[] parmeters)
		{
			sbyte shuaiYingPos = (sbyte)parmeters [0];
			long guid = (long)parmeters [1];
			GameServer.Instance.SendRpcCall ("PracticeServant",new object[]{shuaiYingPos,guid});
		}
		/// <summary>
		/// Works like OnOnHegemonyResHeroAdd: it ignores parmeters[0] and [1], reads the target
		/// slot and guid from indices 2 to 4, and sends -1 as the current slot to SetDefendServant.
		/// </summary>
		public void OnHegemonyDefendHeroAdd(params object[] parmeters)
		{
			sbyte targetType = (sbyte)parmeters [2];
			sbyte targetPos = (sbyte)parmeters [3];
			long guid = (long)parmeters [4];

			GameServer.Instance.SendRpcCall ("SetDefendServant",new object[]{(sbyte)(-1),(sbyte)(-1),guid,targetType,targetPos});
		}

		/// <summary>
		/// Sends the channel id and message text to SendWorldChatMessage, then logs locally. The
		/// log call runs whatever the server later does with the message.
		/// </summary>
		public void OnSendChatMessage(params object[] parmeters)
		{
			sbyte channelID = (sbyte)parmeters [0];
			string content = (string)parmeters [1];

			GameServer.Instance.SendRpcCall("SendWorldChatMessage", new object[] { channelID, content });
			DebugHelper.Log("发送聊天信息");
		}

		public void OnDfGiveUp(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("GiveUpDragonTower", new object[0]);
		}
		/// <summary>
		/// Expects a boxed short; it is sent as a short, the width this RPC receives here.
		/// </summary>
		public void OnDFBuyAttr(params object[] parmeters)
		{
			short lifeGain = (short)parmeters[0];
			GameServer.Instance.SendRpcCall("DragonTowerBuyAttr", new object[] { lifeGain });
		}

		/// <summary>
		/// Ignores its parameters and always sends the fixed value 60, boxed as int.
		/// </summary>
		public void OnTestVipLevel(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("VipTestRechargeGold", new object[] { 60 });
		}
		
		/// <summary>
		/// Takes the box level as a boxed short and sends it to VipBuyLevelGift.
		/// </summary>
		public void OnBugVipBox(params object[] parmeters)
		{
			short boxLevel = (short)parmeters[0];
			GameServer.Instance.SendRpcCall("VipBuyLevelGift", new object[] { boxLevel });
		}

		/// <summary>
		/// The item type arrives as a byte but is widened to Int32 before sending, and a constant 4
		/// is placed in front of it. Example: eatItemType 2 sends {4, 2}, both as ints.
		/// </summary>
		public void OnEatActivity(params object[] parmeters)
		{
			byte eatItemType = (byte)parmeters[0];
            GameServer.Instance.SendRpcCall("EatChickenActivity", new object[] { 4, (Int32)eatItemType });
		}

		/// <summary>
		/// Starts instance matchmaking with one sbyte content value; MatchCancel and MatchConfirm
		/// below send no arguments.
		/// </summary>
		public void MatchBegin(params object[] parmeters)
		{
			sbyte eContent = (sbyte)parmeters[0];
			GameServer.Instance.SendRpcCall("MatchInstance", new object[] { eContent });
		}

		public void MatchCancel(params object[] parmeters)
		{

			GameServer.Instance.SendRpcCall("CancelMatchInstance", new object[0]);
		}

		public void MatchConfirm(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("ConfirmMatchInstance", new object[0]);
		}
		
		public void FlushRecruitData(params object[] parmeters)
		{ 
			GameServer.Instance.SendRpcCall("UpdateEmployLib", new object[0]);
		}

        /// <summary>
        /// Takes the reward mode as a boxed short and sends it as the only argument of
        /// SelectJBPReward.
        /// </summary>
        public void OnGetMainReward(params object[] parmeters)
        {
            short mode      = (short)parmeters[0];

            GameServer.Instance.SendRpcCall("SelectJBPReward", new object[] { mode });
        }

        //登录
        public void OnLoginEvent(params object[] parmeters)
		{
			DebugHelper.Log("UiEventsHandler.OnLoginEvent");
		}

		/// <summary>
		/// Expects (bool, int, long). Only the int and the long are sent, with the servant guid
		/// placed first: parmeters {true, 5, 900L} sends {900, 5}.
		/// </summary>
		public void OnSkillLevelUpEvent(params object[] parmeters)
		{
			bool isFirstLevelUp = (bool)parmeters[0];
			int useCoinback = (int)parmeters[1];
			long servantGuid = (long)parmeters[2];
			GameServer.Instance.SendRpcCall("ServantLevelUpSkill", new object[] { servantGuid, useCoinback });
		}

		/// <summary>
		/// Expects (int trainType, long servantGuid, bool isUseEnergy) and reorders them so the
		/// guid comes first: {guid, trainType, isUseEnergy}.
		/// </summary>
		public void OnTrainRequest(params object[] parmeters)
		{
			int trainType = (int)parmeters[0];
			long servantGuid = (long)parmeters[1];
			bool isUseEnergy = (bool)parmeters[2];
			
			GameServer.Instance.SendRpcCall("ServantTrain", new object[] { servantGuid, trainType, isUseEnergy });
		}
		/// <summary>
		/// Returns without sending anything when no argument is given. Convert.ToString accepts any
		/// argument type, so the key does not have to be a boxed string.
		/// </summary>
		public void OnSendCDKeyExchange(params object[] parmeters)
		{
			if (parmeters.Length < 1)
			{
				return;
			}
			
			string cdKey = Convert.ToString(parmeters[0]);
			GameServer.Instance.SendRpcCall("SendCDKeyExchange", new object[] { cdKey });
		}

		/// <summary>
		/// Like OnTrainRequest, it moves the guid to the front: (int trainType, long guid) is sent
		/// as {guid, trainType}.
		/// </summary>
		public void OnResetTrainRequest(params object[] parmeters)
		{
			int trainType = (int)parmeters[0];
			long servantGuid = (long)parmeters[1];
			GameServer.Instance.SendRpcCall("ServantReSetTrain", new object[] { servantGuid, trainType });
		}

		/// <summary>
		/// Expects the source guid, the destination guid and an int amount, and forwards them in
		/// that order.
		/// </summary>
		public void OnTransEnergyRequest(params object[] parmeters)
		{
			long sourceServantGuid = (long)parmeters[0];
			long destServantGuid = (long)parmeters[1];
			int transPower = (int)parmeters[2];
			GameServer.Instance.SendRpcCall("ServantTransPower", new object[] { sourceServantGuid, destServantGuid, transPower });
		}

		/// <summary>
		/// A type of 0 selects SetFightServant; any other value, not just 1, selects
		/// SetPrepareServant. Both send crystalNum before the guid, the reverse of the input order.
		/// </summary>
		public void OnChangeServant(params object[] parmeters)
		{
			long servantGuid = (long)parmeters[0];
			int crystalNum = (int)parmeters[1];
			int type = (int)parmeters[2];

			if(type == 0)
			{
				GameServer.Instance.SendRpcCall("SetFightServant", new object[] { crystalNum, servantGuid });
			}
			else
			{
				GameServer.Instance.SendRpcCall("SetPrepareServant", new object[] { crystalNum, servantGuid });
			}
			
		}


		/// <summary>
		/// Acts only while the game scene is a MissionScene. In local mode it revives servants on
		/// the client; otherwise it shows the wait panel and asks the server to respawn.
		/// </summary>
		public void OnBuyLife(params object[] parmeters)
		{
			if(!(World.Instance.GameScene is MissionScene))
			{
				return;
			}
			GameSceneBase scene = World.Instance.GameScene;
			LocalPlayer player = scene.GetRealLocalPlayer();

			if (LocalPlayerCfgHelper.Instance.localMode)
			{
				// The revive window is hidden first, before any servant is respawned.
				UIManager.Hide<ReliveWindow>();
				
				// The fight servant map holds the servants that are currently deployed; each one
				// is looked up in the scene by its guid.
				ServantBagData bagData = player.FullPlayerData.servant_bag_data_;
				Map<sbyte, ServantRune> activedServant = bagData.fight_servant_guid_;
				// The map is walked with Begin and then Next, and Value gives the current entry at
				// each step.
				activedServant.Begin();
				while(activedServant.Next())
				{
					LocalServant servant = scene.GetLocalServant(activedServant.Value.guid_);
					
					// Servants in the map that have no local object in the scene are skipped, not
					// respawned.
					if(servant == null)
					{
						continue;
					}
					// Revives the servant where it stands, with full recovery.
					scene.OnCreatureRespawn(servant, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_FULL);
				}
				
				// Resets the switch cooldown and clears the all-servants-dead flag once the loop
				// has finished.
				player.FlushSwitchCD();
				player.IsAllServantDie = false;
				
				// The HUD is told only when its window exists; if none is open, no HUD update
				// happens.
				UnsafeHUDWindow huds = UIManager.Window<UnsafeHUDWindow>();
				if (huds != null)
				{
					huds.OnReviveServant();
				}
			}
			else
			{
				// In online mode the wait panel is shown on CurrentScene, while the mode check
				// above reads GameScene.
				World.Instance.CurrentScene.ShowWaitRspPanel(true);
				// Sends the constant arguments 0 and 4, boxed as ints.
				GameServer.Instance.SendRpcCall("RespawnReq", new object[] { 0, 4 });
			}
		}
		
		/// <summary>
		/// Acts only inside a MissionScene. In local mode it reuses OnLeaveRoom with the same
		/// parameters. Online, a player whose game stage is below GAME_ON_INTROED goes back to
		/// login; any later stage reports mission failure to the server.
		/// </summary>
		public void OnBandomTreatment(params object[] parmeters)
		{
			if(!(World.Instance.GameScene is MissionScene))
			{
				return;
			}
			
			if (LocalPlayerCfgHelper.Instance.localMode)
			{
				OnLeaveRoom(parmeters);
			}
			else
			{
				PlayerInfo currentPlayer = DataProvider.LocalFullPlayerData;
				if (currentPlayer.game_stage_ < (int)PlayerGameStage.GAME_ON_INTROED){
					World.Instance.GameScene.ReturnLogin();
				}
				else{
					GameServer.Instance.SendRpcCall("MissionFailed");
				}
			}
		}
		/// <summary>
		/// Has no required arguments, which is why OnExitActiviyScene can call it with none. It
		/// sends true and the elapsed time held in the static UnsafeHUDWindow.costTime.
		/// </summary>
		public void OnCheckMissionComplete(params object[] parmeters)
		{
			if(!(World.Instance.GameScene is MissionScene))
			{
				return;
			}
			
			GameServer.Instance.SendRpcCall("CheckMissionComplete", new object[] { true, UnsafeHUDWindow.costTime });
		}

		// Events triggered from BATTLE && MISSION
		public void OnExitActiviyScene(params object[] parmeters)
		{
			// The method goes on only when the game scene is both a MissionScene and an
			// ActivityScene; either check failing ends the call.
			if(!(World.Instance.GameScene is MissionScene))
			{
				return;
			}
			if(!(World.Instance.GameScene is ActivityScene))
			{
				return;
			}
			ActivityScene activityScene = World.Instance.GameScene as ActivityScene;
			// A Mission activity leads to a completion check, and a Battle activity leaves the
			// room with a null parameter array. Any other activity type does nothing.
			if(activityScene.GetActitityType() == ActivityType.Mission)
			{
				OnCheckMissionComplete();
			}
			else if(activityScene.GetActitityType() == ActivityType.Battle){
				OnLeaveRoom(null);
			}
		}


		/// <summary>
		/// Returns early on an empty argument list, outside a FightScene, or when there is no
		/// active servant. Only then does it try the summon.
		/// </summary>
		public void OnCastServantSpell(params object[] parmeters)
		{
			if (parmeters.Length < 1)
			{
				return;
			}

			long skillID = (long)parmeters[0];
			if(!(World.Instance.GameScene is FightScene))
			{
				return;
			}
			
			GameSceneBase scene = World.Instance.GameScene;
			LocalServant activedServant = scene.GetActivedServant();
			if (activedServant == null)
			{
				return;
			}
			
			// Summons with the skill id and the constant 3f. The bool result tells the HUD how to
			// mask that skill's button.
			bool success = activedServant.SummonServant(skillID, 3f);

			UnsafeHUDWindow huds = UIManager.Window<UnsafeHUDWindow>();
			if (huds != null)
			{
				huds.SetAssisSkillMask(skillID, success);
			}
		}

		/// <summary>
		/// Expects (long servant guid, VarParamList), the same layout as OnServantInherit, but
		/// calls a different RPC.
		/// </summary>
		public void OnConvantInherit(params object[] parmeters)
		{
			long servantGUID = (long)parmeters[0];
			VarParamList vars = (VarParamList)parmeters[1];
			GameServer.Instance.SendRpcCall("ServantUpGradationByCovenant",new object[] { servantGUID, vars} );
		}
		public void OnServantInherit(params object[] parmeters)
		{
			long servantGUID = (long)parmeters[0];
			VarParamList vars = (VarParamList) parmeters[1];
			GameServer.Instance.SendRpcCall("ServantUpGradation", new object[] { servantGUID, vars });
		}

		/// <summary>
		/// Sends only the servant guid to ServantGradeLevelUp.
		/// </summary>
		public void OnServantPromote(params object[] parmeters)
		{

			long servantGUID = (long)parmeters[0];

			GameServer.Instance.SendRpcCall("ServantGradeLevelUp", new object[] { servantGUID });
		}

		/// <summary>
		/// Tolerates a null parmeters array, as OnExitActiviyScene passes, because the parameters
		/// are never read. The method does nothing outside a MissionScene.
		/// </summary>
		public void OnLeaveRoom(params object[] parmeters)
		{
			if (World.Instance.CurrentScene is MissionScene)
			{
				MissionScene scene = (MissionScene)World.Instance.CurrentScene;
				LocalPlayer player = scene.GetRealLocalPlayer();
				FullPlayerInfo info = player.FullPlayerData;
				
				if (LocalPlayerCfgHelper.Instance.localMode)
				{
					// In local mode the player respawns fully before the scene changes. The target
					// scene number comes from the local configuration, and (sbyte)1 is passed as
					// the second argument.
					player.DoRespawn(RespawnRecoveryTypes.RESPAWN_FULL);
					World.Instance.ChangeScene((int)LocalPlayerCfgHelper.Instance.localModeSceneNo, (sbyte)1);
				}
				else
				{
					// Online, the wait panel is shown before LeaveRoom is sent.
					scene.ShowWaitRspPanel(true);
					GameServer.Instance.SendRpcCall("LeaveRoom");
				}
			}
		}


		/// <summary>
		/// Expects two boxed longs, the equipment guid and the iron id, and forwards them in that
		/// order.
		/// </summary>
		public void OnEquipStrengthen(params object[] parmeters)
		{
			long equipGuid = (long)parmeters[0];
			long ironId = (long)parmeters[1];

			GameServer.Instance.SendRpcCall("EquipStrengthen", new object[] { equipGuid, ironId });
		}

		/// <summary>
		/// Expects (long, long, VarParamList). The list goes to the server unchanged after the two
		/// ids.
		/// </summary>
		public void OnEquipStarUp(params object[] parmeters)
		{
			long equipGuid = (long)parmeters[0];
			long ironId = (long)parmeters[1];
			VarParamList useEquipList = (VarParamList)parmeters[2];

			GameServer.Instance.SendRpcCall("EquipUpStar", new object[] { equipGuid, ironId, useEquipList });
		}

		/// <summary>
		/// The fusion list must hold at least five entries, or indexing throws
		/// ArgumentOutOfRangeException. The first five ids are sent as separate arguments after the
		/// equipment guid and iron id, and any further entries are ignored.
		/// </summary>
		public void OnEquipFusion(params object[] parmeters)
		{
			long equipGuid = (long)parmeters[0];
			long ironId = (long)parmeters[1];
			List<long> fusionIdList = (List<long>)parmeters[2];

			GameServer.Instance.SendRpcCall("EquipMix", new object[] { equipGuid, ironId, fusionIdList[0], fusionIdList[1], fusionIdList[2], fusionIdList[3], fusionIdList[4] });
		}

		/// <summary>
		/// In local mode it returns right after switching to scene 0, so UIManager.ClearRollback
		/// runs only on the online path.
		/// </summary>
		public void OnReturnSelectPlayerPanel(params object[] parmeters)
		{
			if (LocalPlayerCfgHelper.Instance.localMode)
			{
				World.Instance.ChangeScene(0);
				return;
			}
			else
			{
				// Online, the return to login happens only when a game scene exists. The rollback
				// is cleared in either case.
				if (World.Instance.GameScene != null)
				{
					World.Instance.GameScene.ReturnLogin();
				}
			}
            
            
            UIManager.ClearRollback();
		}

		/// <summary>
		/// Reads the target bag prototype from EnvDataMgr.ChangeEquiper. A value of -1 stops any
		/// request from being sent.
		/// </summary>
		public void OnRequestChangeEquip(params object[] parmeters)
		{
			long servantGuid = (long)parmeters[0];
			long equipGuid = (long)parmeters[1];

			long bagProtoId = DataProvider.EnvDataMgr.ChangeEquiper;

			if (bagProtoId != -1)
			{
				// Sends servant guid, equipment guid and bag prototype id, in that order.
				GameServer.Instance.SendRpcCall("WearEquip", new object[] {servantGuid, equipGuid, bagProtoId});
			}
		}

		public void OnCovenantRecruit(params object[] parmeters)
		{
			short recruiteId = (short)parmeters[0];
			GameServer.Instance.SendRpcCall("ServantCovenantEmploy", new object[] {recruiteId});
		}

		public void OnSelectMissionReward(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("SelectMissionReward");
		}

		public void OnSelectMissionRewardGold(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("SelectMissionRewardGold");
		}

		/// <summary>
		/// A type of 0 is sent as (byte)0; any other value is sent as (byte)1. Example: type 2 with
		/// row 5 sends {1, 5}. The table row is passed through unchanged.
		/// </summary>
		public void OnRecruitPanel(params object[] parmeters)
		{
			byte tableRow = (byte)parmeters[0];
			byte type     = (byte)parmeters[1];
			if (type == 0)
			{
				UnityEngine.Debug.Log("Free Employ:" + tableRow.ToString());
				GameServer.Instance.SendRpcCall("Employ", new object[]{(byte)0, tableRow});
				
			}
			else
			{
				UnityEngine.Debug.Log("Cost Employ:" + tableRow.ToString());
				GameServer.Instance.SendRpcCall("Employ", new object[]{(byte)1, tableRow});
			}
		}

		/// <summary>
		/// Expects the mission prototype id as a boxed short.
		/// </summary>
		public void OnRequestAutoMission(params object[] parmeters)
		{
			short missionProtoId = (short)parmeters[0];

			GameServer.Instance.SendRpcCall("PlayAutoMission", new object[]{missionProtoId});
		}

		/// <summary>
		/// The count defaults to 1 and is read from the second argument only when exactly two
		/// arguments arrive. Convert.ToInt32 accepts any numeric boxed type here.
		/// </summary>
		public void OnUseItem(params object[] parmeters)
		{
			long itemGuid = (long)parmeters[0];
			int itemCnt = 1;
			if(parmeters.Length == 2)
			{
				itemCnt = Convert.ToInt32(parmeters[1]);
			}
			GameServer.Instance.SendRpcCall("UseItem", new object[] {itemGuid, itemCnt});
		}
		
		/// <summary>
		/// Uses the same UseItem RPC as OnUseItem, with the count fixed at 1.
		/// </summary>
		public void OnUseGift(params object[] parmeters)
		{
			long itemGuid = (long)parmeters[0];
			GameServer.Instance.SendRpcCall("UseItem", new object[] {itemGuid, 1});
		}

		/// <summary>
		/// Expects two boxed shorts, the package prototype id and the chosen index, and sends them
		/// in that order.
		/// </summary>
		public void OnRequestHandselServant(params object[] parmeters)
		{
			short pkgProtoId = (short)parmeters[0];
			short index = (short)parmeters[1];

			GameServer.Instance.SendRpcCall("ChoseHandselServant", new object[] { pkgProtoId, index });
		}

		/// <summary>
		/// Builds a TalentMark from the guid and owner of the item being levelled, and one from
		/// each feed item in list order. It then sends them through SendLevelUpTalent, not
		/// SendRpcCall.
		/// </summary>
		public void OnLevelUpTalent(params object[] parameters)
		{
			// The 'as' casts give null for arguments of the wrong type, and the member reads that
			// follow would then throw NullReferenceException.
			ItemDataBase data = parameters[0] as ItemDataBase;
			List<ItemDataBase> feedItems = parameters[1] as List<ItemDataBase>;

			TalentMark item = new TalentMark();
			item.guid_ = data.guid_;
			item.owner_ = data.owner_guid_;

			List<TalentMark> eatList = new List<TalentMark>();

			// An empty feed list is allowed; it produces an empty eat list.
			for (int i = 0; i < feedItems.Count; ++i)
			{
				TalentMark feedMark = new TalentMark();
				feedMark.guid_ = feedItems[i].guid_;
				feedMark.owner_ = feedItems[i].owner_guid_;

				eatList.Add(feedMark);
			}

			GameServer.Instance.SendLevelUpTalent(item, eatList);
		}

		/// <summary>
		/// Sends the item owner's guid and the item guid, followed by the target guid and position
		/// from the window data.
		/// </summary>
		public void OnReplaceTalent(params object[] parameters)
		{
			TalentWindowEquipData target = parameters[0] as TalentWindowEquipData;
			ItemDataBase item = parameters[1] as ItemDataBase;

			GameServer.Instance.SendRpcCall("ReplaceTalent", new object[] { item.owner_guid_, item.guid_, target.mTargetGuid, target.mPos });
		}

		public void OnTestRecharge(params object[] parameters)
		{
			// 钻石数量修改为16位，rpc调用的时候要小心类型长度
			short goldCnt = Convert.ToInt16(parameters[0]);
            
			GameServer.Instance.SendRpcCall("RequestOrder", new object[] { goldCnt });
		}

		/// <summary>
		/// Expects (sbyte shop type, int commodity id, byte count). BuyCommodityByItem below uses
		/// the same layout and differs only in the RPC name.
		/// </summary>
		public void OnBuyCommodity(params object[] parameters)
		{
			sbyte curType = (sbyte)parameters[0];
			int id = (int)parameters[1];
			byte count = (byte)parameters[2];

			GameServer.Instance.SendRpcCall("BuyCommodity", new object[] { curType, id, count });
		}
		
		public void BuyCommodityByItem(params object[] parameters)
		{
			sbyte curType = (sbyte)parameters[0];
			int id = (int)parameters[1];
			byte count = (byte)parameters[2];
			
			GameServer.Instance.SendRpcCall("BuyCommodityByItem", new object[] { curType, id, count });
		}
		
		/// <summary>
		/// Expects a byte level and an sbyte type, sent in that order.
		/// </summary>
		public void OnGetBattleReward(params object[] parameters)
		{
			byte rLevel = (byte)parameters[0];
			sbyte rType = (sbyte)parameters[1];

			GameServer.Instance.SendRpcCall("GetBattlePassReward", new object[] { rLevel, rType });
		}


		/// <summary>
		/// Plays the two-finger trail skill aimed at the servant's position offset by its direction
		/// vector. The 'as' cast gives null if the active servant is not a LocalServant.
		/// </summary>
		public void OnPlayTwoFingerSkill(params object[] parameters)
		{
			LocalServant serv = DataProvider.SceneObjProvider.GetActivedServant() as LocalServant;
			serv.PlaySkill(SkillOpTypes.TWO_FINGER_TRAIL, serv.Pos + serv.Direction);
		}


		/// <summary>
		/// Convert.ToInt16 lets the caller box the task id as any numeric type. The two deliver
		/// handlers differ only in the RPC name.
		/// </summary>
		public void OnDeliverDailyTask(params object[] parameters)
		{
			short taskID = Convert.ToInt16(parameters[0]);

			GameServer.Instance.SendRpcCall("DeliverDailyTask", new object[] { taskID });
		}
		
		public void OnDeliverAchievementTask(params object[] parameters)
		{
			short taskID = Convert.ToInt16(parameters[0]);

			GameServer.Instance.SendRpcCall("DeliverAchievement", new object[] { taskID });
		}


		/// <summary>
		/// Converts both arguments, so callers may pass any numeric boxed types. The values are
		/// sent as an sbyte and an int.
		/// </summary>
		public void OnQueryShopItemPrice(params object[] parameters)
		{
			sbyte curType = Convert.ToSByte(parameters[0]);
			int itemID = Convert.ToInt32(parameters[1]);

			GameServer.Instance.SendRpcCall("GetCommodityPrice", new object[] { curType, itemID });
		}

		/// <summary>
		/// Same conversion pattern as the price query, but the shelf id and item id go to
		/// RecoveryPowerOrEnergy.
		/// </summary>
		public void OnBuyMissionInfoItem(params object[] parameters)
		{
			sbyte shelfID = Convert.ToSByte(parameters[0]);
			int itemID = Convert.ToInt32(parameters[1]);

			GameServer.Instance.SendRpcCall("RecoveryPowerOrEnergy", new object[] { shelfID, itemID });
		}
		
		/// <summary>
		/// Converts the first argument to a short type code and sends it to ReSetMissionLimit.
		/// </summary>
		public void OnResetMissionLimit(params object[] parameters)
		{
			short curType = Convert.ToInt16(parameters[0]);
			GameServer.Instance.SendRpcCall("ReSetMissionLimit", new object[] { curType });
		}

		public void OnRequestOfflinePvPListData(params object[] parameters)
		{
			GameServer.Instance.SendRpcCall("RequestPvPList");
		}

		/// <summary>
		/// Returns when no argument is given. Otherwise it records the chosen opponent on the local
		/// OfflinePvpComponent before sending the request.
		/// </summary>
		public void OnPlayerRequestPvPEnterRoom(params object[] parameters)
		{
			if (parameters.Length <= 0)
			{
				return;
			}

			OfflinePvpRankData data = parameters[0] as OfflinePvpRankData;

			World.Instance.RealLocalPlayer.OfflinePvpComponent.ChoseOne(data.player_id_, data.rank_);

			// The RPC receives rank before player id, the reverse of the order passed to ChoseOne.
			GameServer.Instance.SendRpcCall("PlayerRequestPvPEnterRoom", new object[] { data.rank_, data.player_id_ });
		}


		/// <summary>
		/// Expects two boxed shorts. The current scene must be a SafeScene; otherwise the 'as' cast
		/// gives null before EnterActivityRoom is called.
		/// </summary>
		public void OnEnterJBPActivity(params object[] parmeters)
		{
			short sceneNo = (short)parmeters[0];
			short receiveId = (short)parmeters[1];

            SafeScene scene = World.Instance.CurrentScene as SafeScene;
            scene.EnterActivityRoom(sceneNo, receiveId);
		}

		/// <summary>
		/// Reads the first argument as a boxed int, but the request always sends the constant 1.
		/// </summary>
		public void OnOpenSignUp(params object[] parmeters)
		{
			int tableRow = (int)parmeters[0];
			GameServer.Instance.SendRpcCall("UpdateActivity", new object[]{1});//1代表细节信息

		}

		public void OnCostSignUp(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("ActivityCostSignUp", new object[0]);
		}

		public void OnSignUp(params object[] parmeters)
		{
			GameServer.Instance.SendRpcCall("ActivitySignUp", new object[0]);
		}

		/// <summary>
		/// Expects two boxed shorts, the reward index and the type, and sends SelectActivityReward
		/// on both branches.
		/// </summary>
		public void OnGetReward(params object[] parmeters)
		{
			short index = (short)parmeters[0];
			short type=(short)parmeters[1];

				
			if(type!=100)		
			GameServer.Instance.SendRpcCall("SelectActivityReward", new object[]{index,type});	
			else
				GameServer.Instance.SendRpcCall("SelectActivityReward", new object[]{index,100});
		
		}

		/// <summary>
		/// Opens the growth panel for the given equipment guid only when the current scene is a
		/// SafeScene; otherwise it does nothing.
		/// </summary>
		public void UIEquipGrowUp(params object[] parmeters)
		{
            long guid = (long)parmeters[0];
            SafeScene scene = World.Instance.CurrentScene as SafeScene;
            if (scene != null)
            {
                scene.OpenEquipGrowUpPanel(guid);
            }
		}

        /// <summary>
        /// The success flag defaults to true when no argument is given. In a safe scene the panel
        /// opens at once; in any other scene type only EnvDataMgr.IsShowLevelUp is set.
        /// </summary>
        public void OnShowLevelUpPanel(params object[] parmeters)
        {
            GameSceneBase scene = World.Instance.CurrentScene as GameSceneBase;
            bool isLevelUpSuccess = parmeters.Length > 0 ? Convert.ToBoolean(parmeters[0]) : true;
            if (scene.GetSceneType() == SceneTypes.SCENE_SAFE)
            {
                scene.OpenLevelUpPanel(isLevelUpSuccess);
            }
            else
            {
                DataProvider.EnvDataMgr.IsShowLevelUp = true;
            }
        }

		/// <summary>
		/// Converts the scene number to a short and enters that room only when the current scene is
		/// a SafeScene.
		/// </summary>
		public void OnEnterRoom(params object[] parmeters)
		{
			short sceneNo = Convert.ToInt16(parmeters[0]);

			SafeScene scene = World.Instance.CurrentScene as SafeScene;

			if (scene != null)
			{
				scene.EnterRoom(sceneNo);
			}
		}

		/// <summary>
		/// The email guid is converted to an int before sending, so callers may box it as any
		/// numeric type that fits.
		/// </summary>
		public void OnGetEmailBody(params object[] parmeters)
		{
			int guid = Convert.ToInt32(parmeters[0]);
			GameServer.Instance.SendRpcCall("GetEmailBody", new object[]{guid});
			DebugHelper.Log("请求emailBody");
		}

		/// <summary>
		/// Sends the email category as an sbyte to DeleteReadedEmail.
		/// </summary>
		public void OnClearReadEmail(params object[] parmeters)
		{
			sbyte type = Convert.ToSByte(parmeters[0]);
			GameServer.Instance.SendRpcCall("DeleteReadedEmail", new object[]{type});
		}

		public void OnGetEmailAttachment(params object[] parmeters)
		{
			int guid = Convert.ToInt32(parmeters[0]);
			GameServer.Instance.SendRpcCall("GetEmailAttachment", new object[]{guid});
		}
        
        /// <summary>
        /// Takes no arguments and asks the server to respawn in the dragon tower.
        /// </summary>
        public void OnDFRecover(params object[] parameters)
        {
            GameServer.Instance.SendRpcCall("DragonTowerRespawn",new object[0]);
        }


        /// <summary>
        /// Does nothing when there is no real local player. Otherwise the guide is marked ended
        /// locally first and then reported to the server with the same trigger id.
        /// </summary>
        public void OnGuideEnd(params object[] parameters)
        {
            int triggerID = (int)parameters[0];
            var player = World.Instance.RealLocalPlayer;
            if (player == null) return;
            player.SetGuideEnd(triggerID);
            GameServer.Instance.SendRpcCall("CompleteGuide", new object[] { triggerID });

        }
		/// <summary>
		/// Logs and returns when the shelf id is missing. The shop component's last update time is
		/// sent ahead of the shelf id.
		/// </summary>
		public void OnOpenShopWindow(params object[] parameters)
		{
			if(parameters.Length <= 0)
			{
				DebugHelper.Log("OpenShopWindow Error! parameters ShelfID is Null");
				return;
			}
			sbyte shelfID = Convert.ToSByte(parameters[0]);
			
			GameObj.LocalPlayer player = World.Instance.RealLocalPlayer;
			long lastUpdateTimer = player.GetShopComponet().GetUpdateTime();
			GameServer.Instance.SendRpcCall("GetShopInfo", new object[]{lastUpdateTimer, shelfID});
		}

		public void OnOpenBulletinBoardWindow(params object[] parameters)
		{
			GameServer.Instance.SendRpcCall("SendNoticeDataRequest", new object[] { });
		}

		/// <summary>
		/// Asks the server to strip the servant's equipment and talents using only its guid, then
		/// writes a log line.
		/// </summary>
		public void OnInheritDownEquip(params object[] parameters)
		{
			long guid = (long)parameters[0];
			GameServer.Instance.SendRpcCall("ClearServantEquipAndTalent", new object[] { guid });
			DebugHelper.Log("==========请求脱掉装备============");
		}
        
        /// <summary>
        /// Converts both coordinates to double so that numbers of any boxed numeric type are
        /// accepted.
        /// </summary>
        public void OnResetServantPos(params object[] parameters)
        {
            double curX = Convert.ToDouble(parameters[0]);
            double curY = Convert.ToDouble(parameters[1]);
            GameServer.Instance.SendRpcCall("ReturnScene", new object[] { curX, curY });
        }

        /// <summary>
        /// Expects (int type, object[] args), where args[0] names the RPC. Type 0 handles the
        /// command on the client and returns without contacting the server. Any other type sends
        /// args[0] as the RPC name with the remaining elements as its arguments. Example: args
        /// {"Foo", 1, 2} sends Foo with {1, 2}; a one-element args sends an empty argument array.
        /// </summary>
        public void OnGameOrder(params object[] parameters)
        {
            int type = (int)parameters[0];
            object[] args = (object[])parameters[1];
            string rpcfun = (string)args[0];
            if(type == 0)
            {
                // Only the name GodBlessMe has a client-side effect: it sets the active servant's
                // attack, defense and hp from args[1] to args[3], and then max hp to the new hp.
                // Any other name with type 0 does nothing.
                if (rpcfun == "GodBlessMe")
                {
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.atk_ = System.Convert.ToInt32(args[1]);
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.def_ = System.Convert.ToInt32(args[2]);
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.hp_ = System.Convert.ToInt32(args[3]); 
                    ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.max_hp_ = ((GameSceneBase)World.Instance.CurrentScene).GetActivedServant().CreatureData.hp_;
                }
                return;
            }
            // Copies every element after the name, so the argument array holds one fewer element
            // than args.
            object[] onlyfunparm = new object[args.Length - 1];
            Array.ConstrainedCopy(args, 1, onlyfunparm, 0, args.Length - 1);

            GameServer.Instance.SendRpcCall(rpcfun, onlyfunparm);
        }

        /// <summary>
        /// Expects the task id as a boxed int and sends it to DeliverEmperorTask, then writes a log
        /// line.
        /// </summary>
        public void OnSubmitEmperorTask(params object[] parameters)
        {
            int id = (int)parameters[0];
            GameServer.Instance.SendRpcCall("DeliverEmperorTask", new object[] { id });
            DebugHelper.Log("提交了皇榜任务");
        }
	}
}
