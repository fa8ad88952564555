namespace UserInterface.Windows
{
	/// <summary>
	/// The views a newcomer guide waits for (GuideManager.HasNeedExcuteGuide).
	/// </summary>
	public enum EViewId
	{
		/// <summary>
		/// 招募.
		/// </summary>
		EViewIdTab_Recruit,

		/// <summary>
		/// 魂.
		/// </summary>
		EViewIdTab_Soul,

		/// <summary>
		/// 洗髓.
		/// </summary>
		EViewIdTab_Wash
	}
}
