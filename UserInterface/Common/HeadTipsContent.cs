namespace UserInterface.Common
{
	/// <summary>
	/// 头顶文字内容类型.
	/// </summary>
	public enum HeadTipsContent
	{
		/// <summary>
		/// 名字.
		/// </summary>
		Name = 1,
		
		/// <summary>
		/// 普通怪血条.
		/// </summary>
		NormalHP = 2,
		
		/// <summary>
		/// BOSS血条.
		/// </summary>
		BossHP = 4,
		
		/// <summary>
		/// 副将名字.
		/// </summary>
		ServantName = 8,
	}
}
