namespace UserInterface.Assistant
{
	/// <summary>
	/// UI相关数据.
	/// </summary>
	public static class UIUtility
	{
		/// <summary>
		/// UIControl类目录.
		/// </summary>
		public const string UIControls = "SylaNo/UIControls/";
		
		/// <summary>
		/// UIPanel类目录.
		/// </summary>
		public const string UIPanels = "SylaNo/UIPanels/";
		
		/// <summary>
		/// UIWindow类目录.
		/// </summary>
		public const string UIWindows = "SylaNo/UIWindows/";
		
		/// <summary>
		/// UIElement类目录.
		/// </summary>
		public const string UIElement = "SylaNo/UIElement/";
		
		/// <summary>
		/// UIFirstLoginServerWindow类.
		/// </summary>
		public const string UIFirstLoginServer = "UI_WINDOW_SERVER_LOGIN_FIRST";

		/// <summary>
		/// UISecondLoginServerWindow类.
		/// </summary>
		public const string UISecondLoginServer = "UI_WINDOW_SERVER_LOGIN_SECOND";

		/// <summary>
		/// UILastLoginServerWindow类.
		/// </summary>
		public const string UILastLoginServer = "UI_WINDOW_SERVER_LOGIN_LAST";
	}
}
