using UnityEngine;

namespace UserInterface.Controls
{
	/// <summary>
	/// 触摸声音: the sound of a touch on its widget, by its audio type. Audio is plain here, so
	/// playing makes no sound.
	/// </summary>
	[AddComponentMenu("SylaNo/UIControls/UITouchSound")]
	public class UITouchSound : MonoBehaviour
	{
		public UIAudioType audioType = UIAudioType.DefaultBtn;

		public void Play()
		{
		}
	}
}
