/*
 * Plays named clips on an Animation component found under a target object when something enters,
 * stays in or leaves the trigger. The component is looked up in Awake and cached. If none is
 * found, every touch handler returns without effect. Enter and exit stop all clips before playing
 * their own, while stay starts its clip only when nothing is playing.
 */
using UnityEngine;

namespace EngineCommon.Components
{
	[AddComponentMenu ("SylaNo/Components/AnimationTrigger")]
	public class AnimationTrigger : TriggerBehaviour
	{

		#region 公开成员变量

		public GameObject target = null;

		public string enterAnimation = string.Empty;

		public string stayAnimation = string.Empty;

		public string exitAnimation = string.Empty;

		#endregion


		#region 私有成员变量

		private Animation m_TargetAnimation = null;

		#endregion


		#region 成员方法

		protected override void Awake ()
		{
			base.Awake ();
			OnTargetReady (target);
		}

		public override void TouchEnter (GameObject collider)
		{
			if (m_TargetAnimation == null)
				return;
			m_TargetAnimation.Stop ();
			m_TargetAnimation.Play (enterAnimation);
		}

		public override void TouchStay (GameObject collider)
		{
			if (m_TargetAnimation == null)
				return;
			if (!m_TargetAnimation.isPlaying)
				m_TargetAnimation.Play (stayAnimation);
		}

		public override void TouchExit (GameObject collider)
		{
			if (m_TargetAnimation == null)
				return;
			m_TargetAnimation.Stop ();
			m_TargetAnimation.Play (exitAnimation);
		}

		private void OnTargetReady (params GameObject[] targets)
		{
			for (int index = 0; index < targets.Length; index++) {
				GameObject go = targets [index];
				if (go == null)
					continue;
				// GetComponentInChildren also checks go itself, and the first target yielding a
				// component wins.
				m_TargetAnimation = go.GetComponentInChildren<Animation> ();
				if (m_TargetAnimation != null)
					break;
			}
		}

		#endregion

	}

}
