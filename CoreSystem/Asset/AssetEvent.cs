using UnityEngine;

namespace CoreSystem.Asset
{
	/// <summary>
	/// 资源事件通知
	/// </summary>
	public delegate void AssetEventHandler(AssetEventArgs args);
}
