namespace UserInterface.Data
{
	/// <summary>
	/// 更新来源类型.
	/// </summary>
	public enum UpdateSourceType
	{
		/// <summary>
		/// 装备强化储存来源类型.
		/// </summary>
		EQUIPSTRENGTHEN = 0,
		
		/// <summary>
		/// 装备升星储存来源类型.
		/// </summary>
		EQUIPUPSTAR,
		
		/// <summary>
		/// 装备合成储存来源类型.
		/// </summary>
		EQUIPMIX,
		
		/// <summary>
		/// 副将进阶储存来源类型.
		/// </summary>
		SERVANTPROMOTE,
		
		/// <summary>
		/// 副将训练储存来源类型.
		/// </summary>
		SERVANTTRAIN,
		
		/// <summary>
		/// 副将潜力加点(技能升级)储存来源类型.
		/// </summary>
		SERVANTSKILLUP,
		
		/// <summary>
		/// MAX counts the source types and must stay last.
		/// </summary>
		MAX,
	}
}
