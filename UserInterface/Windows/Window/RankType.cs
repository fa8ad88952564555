namespace  UserInterface.Windows.Window
{
	/*
* 排行榜种类
*/
	public enum RankType
	{
		/// <summary>
		/// The values are listed out of order; the numbers, not the order here, match the tab
		/// indices in TotalRankWindow.
		/// </summary>
		HEGEMONY = 2, //霸业
		FIGHT 	= 0,	//战斗（战力）
		TOWER = 3,//镇魂（副本），对应我们的自然日副本
		ARENA = 1//竞技场
	}
}
