/*
 * Moves along the straight line from m_InitPos to m_TargetPos with a three-segment speed profile:
 * a ramp from beginSpeed to speed, a cruise at speed, then a ramp to endSpeed. On Play, the
 * BeginEvent handler resets elapsed time and calls Recaculate to compute each segment's duration
 * and length. DoUpdate then places the point analytically from the total elapsed time. Property
 * setters recompute the profile only while playing.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace EngineCommon.Atomic
{
	/// <summary>
	/// Smoothen the movement..
	/// </summary>
	public class SmoothMover : Mover
	{
		#region Temporary Variables
		protected float		m_Acceleration = 1;
		/// <summary>
		/// Kept at zero or below by its setter and used as the signed rate for any segment that
		/// slows down.
		/// </summary>
		protected float		m_Deceleration = -1;

		protected float		m_LifeTime = -1;

		protected float		m_BeginSpeed = 0;
		protected float		m_EndSpeed = 0;
		protected float		m_ElapseTime = 0;

		protected float		m_FirstSegmentTime = 0;
		protected float		m_SecondSegmentTime = 0;
		protected float		m_ThirdSegmentTime = 0;

		protected float		m_FirstSegmentLength = 0;
		protected float		m_SecondSegmentLength = 0;

		protected Vector3	m_NormalDirection = Vector3.zero;
		#endregion //Temporary Variables


		#region Properties
		/// <summary>
		/// Gets or sets the the speed at which the asset moves in the specified direction. 
		/// </summary>
		public override float speed
		{
			get
			{
				return m_Speed;
			}

			set
			{
				m_Speed = value;
				Recaculate();
			}
		}


		/// <summary>
		/// Gets or sets the the speed at which the asset moves in the specified direction. 
		/// </summary>
		public float beginSpeed
		{
			get
			{
				return m_BeginSpeed;
			}
			
			set
			{
				m_BeginSpeed = value;
				Recaculate();
			}
		}


		/// <summary>
		/// Gets or sets the the speed at which the asset moves in the specified direction. 
		/// </summary>
		public float endSpeed
		{
			get
			{
				return m_EndSpeed;
			}

			set
			{
				m_EndSpeed = value;
				Recaculate();
			}
		}


		/// <summary>
		/// Get or set the acceleration.
		/// </summary>
		public float acceleration
		{
			get
			{
				return m_Acceleration;
			}

			set
			{
				// A negative value only logs a warning and keeps the old acceleration.
				if(value < 0)
					DebugHelper.LogWarning("acceleration must be greater than 0");
				else
				{
					m_Acceleration = value;
					Recaculate();
				}
			}
		}


		/// <summary>
		/// Get or set the deceleration.
		/// </summary>
		public float deceleration
		{
			get
			{
				return m_Deceleration;
			}

			set
			{
				if(value > 0)
					DebugHelper.LogWarning("acceleration must be less than 0");
				else
				{
					m_Deceleration = value;
					Recaculate();
				}
			}
		}
		#endregion //Properties


		#region Functions
		public SmoothMover()
		{
			// OnBegin computes the profile each time Play is called.
			BeginEvent += new Param1Handler<Animer>(OnBegin);
		}


		/// <summary>
		/// The base constructor assigns speed through the overridden setter, which calls
		/// Recaculate; that returns at once because nothing is playing yet.
		/// </summary>
		public SmoothMover(Vector3 initPos, Vector3 targetPos, float speed, float accelerate, float decelerate) : base(initPos, targetPos, speed)
		{
			m_Acceleration = accelerate;
			m_Deceleration = decelerate;
			BeginEvent += new Param1Handler<Animer>(OnBegin);
		}


		public override void ClearEvent()
		{
			base.ClearEvent();

			// OnBegin is re-added because it is the only place elapsed time is reset before a
			// play.
			BeginEvent += new Param1Handler<Animer>(OnBegin);
		}


		protected virtual void Recaculate()
		{
			// Values set before Play are combined only when OnBegin runs, after Play has set the
			// playing flag.
			if(!isPlaying)
				return;

			m_BeginSpeed = Mathf.Clamp(m_BeginSpeed, 0, float.MaxValue);
			m_EndSpeed = Mathf.Clamp(m_EndSpeed, 0, float.MaxValue);

			// formula
			/*
				t   = speed / a;
				vt  = vo + at;
				S   = vot + 1/2at2;
				vt2 = vo2 + 2as;
			*/

			// calculate Ta
			float acceleration = this.acceleration;
			if(beginSpeed > speed)
				acceleration = deceleration;
			// A rate approximately equal to float.Epsilon, effectively zero, gives a zero-length
			// segment instead of dividing by it.
			if(Mathf.Approximately(acceleration, float.Epsilon))
				m_FirstSegmentTime = 0;
			else
			{
				// For example, beginSpeed 0, speed 4 and acceleration 2 give a first segment of
				// (4-0)/2 = 2 seconds.
				m_FirstSegmentTime = (speed - beginSpeed) / acceleration;
				m_FirstSegmentTime = Mathf.Abs(m_FirstSegmentTime);
			}

			// calculate Tc
			float endAcceleration = this.acceleration;
			if(endSpeed < speed)
				endAcceleration = deceleration;
			if(Mathf.Approximately(endAcceleration, float.Epsilon))
				m_ThirdSegmentTime = 0;
			else
			{
				// For example, speed 4, endSpeed 0 and deceleration -2 give |(4-0)/-2| = 2
				// seconds.
				m_ThirdSegmentTime = (speed - endSpeed) / endAcceleration;
				m_ThirdSegmentTime = Mathf.Abs(m_ThirdSegmentTime);
			}

			// calculate S
			Vector3 direction		= m_TargetPos - m_InitPos;
			m_NormalDirection		= direction.normalized;
			float	possibleLength	= direction.magnitude;


			float	time = m_FirstSegmentTime;
			float	acce = acceleration;
			if(beginSpeed > speed)
				acce = deceleration;
			float	aLength = beginSpeed * time + acce * time * time * 0.5f;

			time = m_ThirdSegmentTime;
			acce = endAcceleration;
			if(endSpeed < speed)
				acce = deceleration;
			// With those numbers, aLength = 0*2 + 2*4*0.5 = 4 and cLength = 4*2 + (-2)*4*0.5 = 4.
			float	cLength = speed * time + acce * time * time * 0.5f;

			// Cruise covers what remains: a 10-unit path leaves 10-4-4 = 2, cruised in 2/4 = 0.5
			// seconds.
			float	bLength = possibleLength - aLength - cLength;
			m_FirstSegmentLength = aLength;
			m_SecondSegmentLength = bLength;

			// calculate Tb
			if(bLength > 0)
				m_SecondSegmentTime = bLength / speed;
			else
			{
				m_SecondSegmentTime = 0;
				m_SecondSegmentLength = 0;
				// If the first ramp alone overshoots, it is cut at the path end and solved from v²
				// = v0² + 2as, and no end ramp runs. Otherwise the end ramp starts at cruise speed
				// over the leftover distance. For example, a 6-unit path leaves 2, giving
				// sqrt(-8+16) ≈ 2.83 and |(2.83-4)/-2| ≈ 0.59 seconds.
				if(aLength > possibleLength)
				{
					m_FirstSegmentLength = possibleLength;
					float realSpeed = Mathf.Sqrt(2 * acceleration * possibleLength + beginSpeed * beginSpeed);

					m_FirstSegmentTime = (realSpeed - beginSpeed) / acceleration;
					m_FirstSegmentTime = Mathf.Abs(m_FirstSegmentTime);
					m_ThirdSegmentTime = 0;
				}
				else
				{
					float realSpeed = Mathf.Sqrt(2 * endAcceleration * (possibleLength - aLength) + this.speed * this.speed);
					m_ThirdSegmentTime = (realSpeed - this.speed) / endAcceleration;
					m_ThirdSegmentTime = Mathf.Abs(m_ThirdSegmentTime);
				}
			}
		}


		protected virtual void OnBegin(Animer animer)
		{
			m_ElapseTime = 0;
			Recaculate();
		}


		protected override void DoUpdate()
		{
			// Position comes from total elapsed time rather than per-frame steps, so uneven frame
			// times do not accumulate error.
			m_ElapseTime += Time.deltaTime;

			float time = m_ElapseTime;
			if(m_ElapseTime < m_FirstSegmentTime)
			{
				float acceleration = this.acceleration;
				if(beginSpeed > speed)
					acceleration = deceleration;
			
				float segmentLength = beginSpeed * time + acceleration * time * time * 0.5f;
				m_CurrentPos = m_InitPos + m_NormalDirection * segmentLength;
			}
			else if(m_ElapseTime < (m_FirstSegmentTime + m_SecondSegmentTime))
			{
				// Cruise distance is measured from the end of the first segment and added to its
				// stored length.
				float secondSegmentLength = speed * (time - m_FirstSegmentTime);
				m_CurrentPos = m_InitPos + m_NormalDirection * (m_FirstSegmentLength + secondSegmentLength);
			}
			else if(m_ElapseTime < (m_FirstSegmentTime + m_SecondSegmentTime + m_ThirdSegmentTime))
			{
				float firstSegmentLength = m_FirstSegmentLength + m_SecondSegmentLength;

				float acceleration = this.acceleration;
				if(endSpeed < speed)
					acceleration = deceleration;

				// Converts to time inside the third segment, whose distance is added to the first
				// two segment lengths.
				time -= (m_FirstSegmentTime + m_SecondSegmentTime);
				float segmentLength = speed * time + acceleration * time * time * 0.5f;
				m_CurrentPos = m_InitPos + m_NormalDirection * (firstSegmentLength + segmentLength);
			}

			// Squared distance is compared with threshold. Once the total profile time has passed,
			// the position is not recomputed, and Complete snaps it to the target through
			// Mover.DoCompleted.
			if((m_TargetPos - m_CurrentPos).sqrMagnitude < threshold ||
				m_ElapseTime >= (m_FirstSegmentTime + m_SecondSegmentTime + m_ThirdSegmentTime))
			{
				Complete();
			}
		}
		#endregion //Functions
	}
}
