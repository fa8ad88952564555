using System;

namespace UserInterface.Basis
{
	/// <summary>
	/// UI窗口组.
	/// </summary>
	[Serializable]
	public enum UIWindowGroup
	{
		/// <summary>
		/// HUD窗口组.
		/// </summary>
		HUD,
		
		/// <summary>
		/// 窗口窗口组.
		/// </summary>
		Window,
		
		/// <summary>
		/// 弹窗窗口组.
		/// </summary>
		Popup,
		
		/// <summary>
		/// 消息窗口组.
		/// </summary>
		MsgBox,
		
		/// <summary>
		/// Topmost最顶层窗口组.
		/// </summary>
		Topmost
	}
}
