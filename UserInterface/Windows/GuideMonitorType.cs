namespace UserInterface.Windows
{
	/// <summary>
	/// 引导监听类型,要根据设计要求，具体定义各种情况.
	/// </summary>
	public enum GuideMonitorType
	{
		/// <summary>
		/// Numeric values are fixed explicitly; keep existing numbers when adding entries.
		/// </summary>
		MT_NONE = 0,					//禁用状态
		MT_DEFAULT = 1,				//默认方式
		MT_ELEMENT_ENABLE = 2,		//界面元素从禁用到可用状态变化的时候监听
		MT_ELEMENT_DISABLE = 3,		//界面元素从可用到禁用状态变化时候监听
		MT_WINDOW_SHOW = 4,			//界面显示
		MT_WINDOW_HIDE = 5,			//界面隐藏
		MT_TASKSTATE_CHANGE = 6,		//任务状态发生变化的时候监听
		/// <summary>
		/// No comment states what this equipment change monitors beyond the name.
		/// </summary>
		MT_EQUIPMENT_CHANGE = 7,
		MT_MISSIONTALK_END = 8,			//主线剧情结束
		MT_TOOLBAR_UNFOLD = 9,			//工具栏展开
		MT_LEVLEUP_EQUIPMENT	= 10,		//装备强化
		MT_RECRUIT_COMPLETE	= 11,			//武将招募完成
		MT_EQUIP_FIGHT_SERVANT = 12,		//将装备装备给主将
		MT_EQUIP_ASSIST_SERVANT = 13,	//将装备装备给副将
		MT_SERVANT_BREACH_COMPLETE = 14,	//将副将突破到一定阶数
		MT_EQUIP_BREACH_COMPLETE = 15,		//将装备突破到一定阶数
		MT_SERVANT_SKILL_LEVEL_UP_COMPLETE = 16,	//使副将将技能提升n阶
		MT_HEGEMONY_BUILDING_LEVEL_UP_COMPLETE = 17,	//霸业建筑升级
		MT_HEGEMONY_MATCHING_COMPLETE = 18,	//霸业军团决战匹配

		/// <summary>
		/// Numbering continues from 18 without gaps.
		/// </summary>
		MT_RECRUIT_SEEK_COMPLETE	= 19,			//武将寻访完成
		MT_BUY_SECRET_COMMODITY_COMPLETE = 20,		//购买秘藏道具完成
		MT_SERVANT_INFERNAL_SOUL_COMPLETE = 21,		//将副将装备无间之魂		
		MT_EQUIP_SPLIT_COMPLETE = 22,				//装备分解完成	

		/// <summary>
		/// Highest value, 23; new types should take numbers after it.
		/// </summary>
		MT_ON_OFFLINEPVP_DATA_COMPLTET  = 23			//请求离线PVP数据完成
	}
}
