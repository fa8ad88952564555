namespace UserInterface.Events
{
	/// <summary>
	/// UI事件的处理类型.
	/// </summary>
	public enum UiEventTypes
	{
		/// <summary>
		/// 登录.
		/// </summary>
		LOGIN = 0,

		/// <summary>
		/// 技能升级.
		/// </summary>
		SKILL_LEVELUP,

		/// <summary>
		/// 开始训练.
		/// </summary>
		TRAIN,

		/// <summary>
		/// 训练重置
		/// </summary>
		TRAIN_RESET,

		/// <summary>
		/// 使用转生符.
		/// </summary>
		TRANSENERGY,

		/// <summary>
		/// 购买体力.
		/// </summary>
		BUY_LIFE,

		/// <summary>
		/// 更换副将.
		/// </summary>
		CHANGSERVANT,

		/// <summary>
		/// 放弃治疗.
		/// </summary>
		ABANDOM_TREATMENT,

		/// <summary>
		/// 检查卷轴任务是否可完成.
		/// </summary>
		CHECK_MISSION_COMPLETE,

		/// <summary>
		/// 退出活动场景.
		/// </summary>
		EXITACTIVIYSCENE,

		/// <summary>
		/// 使用副将技能.
		/// </summary>
		CAST_SERVANT_SPELL,
		
		/// <summary>
		/// 主动离开活动场景.
		/// </summary>
		LEAVE_ROOM,

		/// <summary>
		/// 转生(副将传承).
		/// </summary>
		SERVANT_INHENIT,

		/// <summary>
		/// 国器传承.
		/// </summary>
		CONVANT_INHENIT,

		/// <summary>
		/// 副将传承转移装备.
		/// </summary>
		SERVANT_INHENIT_DOWNEQUIP,

		/// <summary>
		/// 副将进阶.
		/// </summary>
		SERVANT_PROMOTE,

		/// <summary>
		/// 卷轴选择.
		/// </summary>
		RETURN_SELECT,

		/// <summary>
		/// 装备强化.
		/// </summary>
		EQUIP_STRENGTHEN,

		/// <summary>
		/// 装备升星.
		/// </summary>
		EQUIP_STARUP,

		/// <summary>
		/// 装备合成.
		/// </summary>
		EQUIP_FUSION,

		/// <summary>
		/// 副将招募.
		/// </summary>
		RECRUIT_TEST,

		/// <summary>
		/// 装备切换.
		/// </summary>
		CHANGE_EQUIP,

		/// <summary>
		/// 选择任务奖励.
		/// </summary>
		SELECT_MISSION_REWARD,

		/// <summary>
		/// 元宝选择任务奖励.
		/// </summary>
		SELECT_MISSION_REWARD_GOLD,

		/// <summary>
		/// 选择挂机.
		/// </summary>
		AUTO_MISSION,

		/// <summary>
		/// 使用道具.
		/// </summary>
		USE_ITEM,

		/// <summary>
		/// 使用圣水精华.
		/// </summary>
		USE_GILF,

		/// <summary>
		/// 赠送副将.
		/// </summary>
		HANDSEL_REQUESTSERVANT,

		/// <summary>
		/// 打开装备面板.
		/// </summary>
		UI_EQUIPGROWUP,

		/// <summary>
		/// 副将将灵.
		/// </summary>
		COVENANT_RECRUIT,

		/// <summary>
		/// 引导完成.
		/// </summary>
		GUIDE_END,

		/// <summary>
		/// 领取副本进度.
		/// </summary>
		GETREWARD_ACTIVITY,

		/// <summary>
		/// 领取主线进度.
		/// </summary>
		GETREWARD_MAIN_ACTIVITY,

		/// <summary>
		/// 结算界面.
		/// </summary>
		UI_SHOW_LEVEL_UP_PANEL,

		/// <summary>
		/// 进入活动.
		/// </summary>
		ENTER_ACTIVITY,

		/// <summary>
		/// 刷新副将招募.
		/// </summary>
		FLUSH_RECRUIT,

		/// <summary>
		/// 升级天赋.
		/// </summary>
		LEVEL_UP_TALENT,

		/// <summary>
		/// 替换天赋.
		/// </summary>
		REPLACE_TALENT,

		/// <summary>
		/// 副本报名信息.
		/// </summary>
		SIGNUP,

		/// <summary>
		/// 请求打开商店.
		/// </summary>
		UI_OPEN_SHOP_WINDOW,

		/// <summary>
		/// 打开兵栅链接.
		/// </summary>
		UI_OPEN_BB_WINDOW,

		/// <summary>
		/// 购买秘藏.
		/// </summary>
		BUY_COMMODITY,

		/// <summary>
		/// 购买秘藏(道具购买).
		/// </summary>
		BUY_COMMODITY_BYITEM,

		/// <summary>
		/// 打开备注面板.
		/// </summary>
		OPEN_REMARK,

		/// <summary>
		/// 匹配.
		/// </summary>
		MATCH_BEGIN,

		/// <summary>
		/// 取消匹配.
		/// </summary>
		MATCH_CANCEL,

		/// <summary>
		/// 确认匹配.
		/// </summary>
		MATCH_CONFIRM,

		/// <summary>
		/// 进入房间.
		/// </summary>
		ENTER_ROOM,

		/// <summary>
		/// 获取战斗奖励.
		/// </summary>
		GETBATTLEREWARD,

		/// <summary>
		/// 点击cell出现一个动画.
		/// </summary>
		EatMeatActivity,

		/// <summary>
		/// VIP界面打开宝箱.
		/// </summary>
		BUG_VIP_BOX,

		/// <summary>
		/// 打开镇魂界面，挂机界面.
		/// </summary>
		UI_PLAY_TWO_FINGER_SKILL,

		/// <summary>
		/// 交付日常任务.
		/// </summary>
		DELIVER_DAILY_TASK,

		/// <summary>
		/// 交付成就任务.
		/// </summary>
		DELIVER_ACHIEVEMENT_TASK,

		/// <summary>
		/// 开启到对应VIP测试.
		/// </summary>
		VIP_TEST_LEVEL,

		/// <summary>
		/// 刷新恢复精力.
		/// </summary>
		DF_RECOVER,

		/// <summary>
		/// 喂养.
		/// </summary>
		DF_BUG_ATTR,

		/// <summary>
		/// 处理GM口令.
		/// </summary>
		GM_ORDER,

		/// <summary>
		/// 关闭副本UI.
		/// </summary>
		DF_GIVEUP,

		/// <summary>
		/// 查询商店秘籍道具价格.
		/// </summary>
		QUERY_SHOP_ITEM_PRICE,

		/// <summary>
		/// 购买规划书道具.
		/// </summary>
		BUY_MISSION_INFO_ITEM,

		/// <summary>
		/// 重置精英任务限制次数.
		/// </summary>
		RESET_MISSION_LIMIT,

		/// <summary>
		/// 聊天界面发送消息按钮.
		/// </summary>
		CHAT_MESSAGE,

		/// <summary>
		/// 上报皇帝任务完成数据.
		/// </summary>
		SUBIMIT_EMPEROR_TASK,

		/// <summary>
		/// 测试充值.
		/// </summary>
		TEST_RECHARGE,

		/// <summary>
		/// 添加霸业守方参战武将.
		/// </summary>
		HEGEMONY_DEFEND_HERO_ADD,

		/// <summary>
		/// 添加霸业攻方参战武将.
		/// </summary>
		HEGEMONY_SHUAIYING_HERO_ADD,

		/// <summary>
		/// 确认霸业建造队伍，开始战斗.
		/// </summary>
		HEGEMONY_SHUAIYING_FINISH,

		/// <summary>
		/// 立即霸业建造队伍，开始战斗.
		/// </summary>
		HEGEMONY_SHUAIYING_FINISH_IMMEDIATE,

		/// <summary>
		/// 请求排行榜数据.
		/// </summary>
		UPDATE_RANK_LIST,

		/// <summary>
		/// 霸业更换驻防队伍.
		/// </summary>
		HEGEMONY_SERVANT_RES,

		/// <summary>
		/// 霸业匹配.
		/// </summary>
		HEGEMONY_DEPART_MATCH,

		/// <summary>
		/// 霸业匹配确认.
		/// </summary>
		HEGEMONY_DEPART_MATCH_CONFIRM,

		/// <summary>
		/// 霸业取消驻防.
		/// </summary>
		HEGEMONY_CANCEL_DEFEND,

		/// <summary>
		/// 霸业取消征收.
		/// </summary>
		HEGEMONY_CANCEL_RES,

		/// <summary>
		/// 霸业建筑升级.
		/// </summary>
		HEGEMONY_BUILD_LEVEL_UP,

		/// <summary>
		/// 霸业资源征收.
		/// </summary>
		HEGEMONY_GAIN_RES,

		/// <summary>
		/// 霸业取消匹配(出征).
		/// </summary>
		HEGEMONY_DEPART_CANCEL,

		/// <summary>
		/// 霸业切换驻防部队.
		/// </summary>
		HEGEMONY_SWICH_SERVANT,

		/// <summary>
		/// 霸业征收部队.
		/// </summary>
		HEGEMONY_SWITCH_RES_SERVANT,

		/// <summary>
		/// (竞技场)查看详情.
		/// </summary>
		COMMIT_PVP_DETAIL_DATA,

		/// <summary>
		/// 查看队伍详情.
		/// </summary>
		COMMIT_DF_DETAIL_DATA,

		/// <summary>
		/// 霸业查看详情.
		/// </summary>
		COMMIT_HEGEMONY_DETAIL_DATA,

		/// <summary>
		/// 创世守护者刷新神秘商店.
		/// </summary>
		MYSTERY_FLUSH_SHOP,

		/// <summary>
		/// 创世守护者神秘商店请求购买物品.
		/// </summary>
		MYSTERY_BUY_ITEM,

		/// <summary>
		/// 创世守护者进入到神秘商店.
		/// </summary>
		MYSTERY_ENTER_SHOP,

		/// <summary>
		/// (创世守护者)身上的装备被吃掉.
		/// </summary>
		MYSTERY_EAT_EQUIP,

		/// <summary>
		/// 创世守护者吞噬副将.
		/// </summary>
		MYSTERY_EAT_SERVANT,

		/// <summary>
		/// 霸业详情数据通知界面刷新信号 发送事件时间是服务器下行情况下，
		/// </summary>
		HEGEMONY_UPDATE_DATA,

		/// <summary>
		/// 获取邮件主体的请求.
		/// </summary>
		GET_EMAILBODY,

		/// <summary>
		/// 清理已读的邮件.
		/// </summary>
		CLEAR_READEMAIL,

		/// <summary>
		/// 获取邮件附件的消息.
		/// </summary>
		GET_EMAILATTACHMENT,

		/// <summary>
		/// 报名参加活动的请求.
		/// </summary>
		COST_SIGN_UP,

		/// <summary>
		/// 抽取副将将灵.
		/// </summary>
		RECRUIT_SOUL_ONE,

		/// <summary>
		/// 10次抽取副将将灵.
		/// </summary>
		RECRUIT_SOUL_TEN,

		/// <summary>
		/// 设置副将将灵位置.
		/// </summary>
		RECRUIT_SOUL_SET_POS,

		/// <summary>
		/// 组队(全民任务).
		/// </summary>
		DF_ACTIVITY_MATCH,

		/// <summary>
		/// 兑换码.
		/// </summary>
		SEND_CDKEY_EXCHANGE,

		/// <summary>
		/// 创世商店使用将灵.
		/// </summary>
		MYSTERY_EAT_SOUL,

		/// <summary>
		/// (战斗管理器)获取战斗详细数据.
		/// </summary>
		COMMIT_BATTLE_DETAIL_DATA,

		/// <summary>
		/// 进入烈焰王座.
		/// </summary>
		ENTER_DRAGON_TOWER,

		/// <summary>
		/// 请求竞技场离线数据.
		/// </summary>
		REQUEST_OFFLINE_PVP_LIST_DATA,

		/// <summary>
		/// 玩家请求进入离线竞技场.
		/// </summary>
		PLAYER_REQUEST_PVP_ENTER_ROOM,

		/// <summary>
		/// 重置副将站位.
		/// </summary>
		RESET_SERVANT_POS,
	}
}
