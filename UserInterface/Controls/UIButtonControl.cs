using UnityEngine;

namespace UserInterface.Controls
{
	/// <summary>
	/// 按钮控制: a disabled button takes no clicks (its dispatchers are turned off).
	/// </summary>
	[AddComponentMenu("SylaNo/UIControls/UIButtonControl")]
	public class UIButtonControl : MonoBehaviour
	{
		[SerializeField]
		private bool disabled = false;

		public bool Disabled
		{
			get { return disabled; }
			set
			{
				disabled = value;
				foreach (UIEventDispatcher dispatcher in GetComponents<UIEventDispatcher>())
					dispatcher.enabled = !value;
			}
		}
	}
}
