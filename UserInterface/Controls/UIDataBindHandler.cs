using UnityEngine;

namespace UserInterface.Controls
{
	/// <summary>
	/// UI数据绑定处理.
	/// </summary>
	public delegate bool UIDataBindHandler(UIListView sender, GameObject go, int index);
}
