/*
 * Moves a point in a straight line at constant speed from m_InitPos toward m_TargetPos. Each frame
 * it advances by speed times frame time and completes once it reaches or passes the target.
 */
using UnityEngine;

namespace EngineCommon.Atomic
{
	public class Mover : Animer
	{
		#region Variables
		public float threshold = 0.001f;
		protected float m_Speed = 1;
		protected Vector3 m_InitPos = Vector3.zero;
		protected Vector3 m_CurrentPos = Vector3.zero; 
		protected Vector3 m_TargetPos = Vector3.zero;
		#endregion


		#region Properties

		/// <summary>
		/// Gets or sets the target position. 
		/// </summary>
		public Vector3 target
		{
			get
			{
				return m_TargetPos;
			}

			set
			{
				m_TargetPos = value;
				// Restarts the path from the current position, so later steps head in the new
				// direction.
				m_InitPos = m_CurrentPos;
			}
		}


		/// <summary>
		/// Gets or sets the initial position. 
		/// </summary>
		public Vector3 position
		{
			get
			{
				return m_CurrentPos;
			}

			set
			{
				m_CurrentPos = value;
				m_InitPos = m_CurrentPos;
			}
		}


		/// <summary>
		/// Gets or sets the speed.
		/// </summary>
		public virtual float speed
		{
			get
			{
				return m_Speed;
			}

			set
			{
				m_Speed = value;
			}
		}
		#endregion


		#region Fucntions
		public Mover()
		{
		}


		public Mover(Vector3 initPos, Vector3 targetPos, float speed)
		{
			m_InitPos = initPos;
			m_CurrentPos = initPos;
			m_TargetPos = targetPos;
			this.speed = speed;
		}


		protected override void DoUpdate()
		{
			Vector3 forward = m_TargetPos - m_InitPos;
			m_CurrentPos += forward.normalized * speed * Time.deltaTime;

			Vector3 tempForward = m_TargetPos - m_CurrentPos;
			// The dot product of the remaining offset with the full path falls below threshold
			// once the target is passed. For example, with init 0, target 10 on x and current
			// 10.2, it gives -0.2*10 = -2, so Complete snaps to the target. A zero-length path
			// gives 0 and completes at once.
			float dotValue = Vector3.Dot(tempForward, forward);
			if(dotValue < threshold)
				Complete();
		}


		protected override void DoCompleted()
		{
			m_CurrentPos = m_TargetPos;
			m_InitPos = m_TargetPos;
		}
		#endregion
	}
}
