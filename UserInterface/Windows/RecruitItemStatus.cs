namespace UserInterface.Windows
{
	/// <summary>
	/// 招募图标.
	/// </summary>
	public enum RecruitItemStatus
	{
		/// <summary>
		/// 条件不满足或者替换属性还没解锁.
		/// </summary>
		LOCK, 
		
		/// <summary>
		/// 属性满足.
		/// </summary>
		GREEN, 
		
		/// <summary>
		/// 属性满足.
		/// </summary>
		BLUE, 
		
		/// <summary>
		/// 没有操作.
		/// </summary>
		IDLE
	}
}
