using System;

namespace UserInterface.Controls
{
	/// <summary>
	/// 声音类型.
	/// </summary>
	[Serializable]
	public enum UIAudioType
	{
		/// <summary>
		/// 自定义播放音乐.
		/// </summary>
		Custom,
		
		/// <summary>
		/// 默认按钮使用声音.
		/// </summary>
		DefaultBtn,
		
		/// <summary>
		/// 系统按钮使用声音.
		/// </summary>
		SystemBtn,
		
		/// <summary>
		/// 寻径按钮使用声音.
		/// </summary>
		FindWayBtn,
		
		/// <summary>
		/// 关闭按钮使用声音.
		/// </summary>
		CloseBtn,
		
		/// <summary>
		/// 功能栏按钮使用声音.
		/// </summary>
		ToolBarBtn,

		/// <summary>
		/// 打开卷轴窗口.
		/// </summary>
		ReelOpen,

		/// <summary>
		/// 关闭卷轴窗口.
		/// </summary>
		ReelClose,

		/// <summary>
		/// 点击弹窗.
		/// </summary>
		CardPopup,

		/// <summary>
		/// 选中弹窗.
		/// </summary>
		StreamerPopup,

		/// <summary>
		/// 君主升级.
		/// </summary>
		MonarchLevelUp,	

		/// <summary>
		/// 强化成功.
		/// </summary>
		StrengthenSuccess,		

		/// <summary>
		/// 强化失败.
		/// </summary>
		StrengthenFailure,		

		/// <summary>
		/// 清单选择.
		/// </summary>
		ItemSelect,		
		
		/// <summary>
		/// 战斗胜利.
		/// </summary>
		FightWinner,
		
		/// <summary>
		/// 战斗失败.
		/// </summary>
		FightLost
	}
}
