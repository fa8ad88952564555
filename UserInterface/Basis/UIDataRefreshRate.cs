namespace UserInterface.Basis
{
	/// <summary>
	/// UI刷新速度.
	/// </summary>
	public enum UIDataRefreshRate
	{
		/// <summary>
		/// 仅在编辑器环环境中.
		/// </summary>
		OnlyEditor,
		
		/// <summary>
		/// UI界面初始化的时候.
		/// </summary>
		WindowInitialize,
		
		/// <summary>
		/// UI界面显示刷新的时候.
		/// </summary>
		WindowRefresh,
		
		/// <summary>
		/// UI界面显示的时候.
		/// </summary>
		WindowShow,
		
		/// <summary>
		/// UI界面隐藏的时候.
		/// </summary>
		WindowHide,
		
		/// <summary>
		/// 每帧刷新.
		/// </summary>
		EachFrame,
	}
}
