/*
 * Moves one pooled object along a quadratic Bezier arc from a launch point to a landing point.
 * PrefabEmitter calls OnEmit with the start, end, apex height, duration and owning emitter. Update
 * then advances the position each frame and raises OnGround once the duration has elapsed. The
 * stored emitter lets trigger handlers and Destroy reach that emitter's pool.
 */
using UnityEngine;

using CoreSystem.Assistant;
using CoreSystem.Basis;

namespace EngineCommon.Components
{
    /// <summary>
    /// 预制粒子。
    /// </summary>
    [AddComponentMenu("SylaNo/Components/PrefabParticle")]
    public class PrefabParticle : MonoBehaviour
    {
        /// <summary>
        /// 所属发射器。
        /// </summary>
        public PrefabEmitter Emitter
        {
            get
            {
                return m_Emitter;
            }
        }

        #region Events
        
        /// <summary>
        /// 粒子落地时调起的事件。
        /// </summary>
        public event Param1Handler<PrefabParticle> OnGround = default(Param1Handler<PrefabParticle>);

        #endregion

        #region Member Variables
        private float m_Time = 0.0f;
        private Vector3 m_StartPos = Vector3.zero;
        private Vector3 m_HeightPoint = Vector3.zero;
        private Vector3 m_EndPos = Vector3.zero;
        private float m_CurTime = 0.0f;
        private PrefabEmitter m_Emitter = null;
        private bool m_IsEmitted = false;
        #endregion

        #region Public Methods

        /// <summary>
        /// Elapsed time is reset here, so a reused pooled object restarts its arc from startPos
        /// instead of continuing an old flight.
        /// </summary>
        public void OnEmit(Vector3 startPos, Vector3 endPos, float height, float time, PrefabEmitter emitter)
        {
            m_StartPos = startPos;
            m_EndPos = endPos;
            transform.position = startPos;
            m_HeightPoint = CalHeightPoint(startPos, endPos, height);
            m_Time = time;
            m_CurTime = 0.0f;
            m_IsEmitted = true;
            m_Emitter = emitter;
        }

        /// <summary>
        /// Hands this object back to the owning emitter's pool. Nothing happens if OnEmit was never
        /// called.
        /// </summary>
        public void Destroy()
        {
            if (m_Emitter != null)
            {
                m_Emitter.DestroyParticle(gameObject);
            }
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// 贝塞尔曲线的控制点。
        /// </summary>
        private Vector3 CalHeightPoint(Vector3 startPos, Vector3 endPos, float height)
        {
            // The control point sits above the midpoint. For example, start (0,0,0), end (4,0,0)
            // and height 2 give (2,2,0). A quadratic Bezier rises only half as far as its control
            // point, so the arc peaks at (2,1,0).
            Vector3 heightPoint = (startPos + endPos) / 2.0f;
			heightPoint += new Vector3(0.0f, height, 0.0f);
            return heightPoint;
        }

        private void Update()
        {
            if (m_IsEmitted)
            {
                m_CurTime += Time.deltaTime;
                // Clamping keeps t within 0..1, so the object stops exactly on m_EndPos rather
                // than overshooting on a long frame.
                m_CurTime = Mathf.Clamp(m_CurTime, 0.0f, m_Time);
                float t = m_CurTime/m_Time;
                float t1 = 1.0f - t;
                // Evaluates (1-t)²P0 + 2t(1-t)P1 + t²P2. With the example above, t=0.5 gives
                // 0.25·(0,0,0) + 0.5·(2,2,0) + 0.25·(4,0,0) = (2,1,0).
                Vector3 pos = t1 * t1 * m_StartPos + 2.0f * t* t1 * m_HeightPoint + t * t * m_EndPos;
                transform.position = pos;
                // OnGround is raised on every frame in which the clamped time equals the duration,
                // not only on the first such frame.
                if (m_CurTime >= m_Time)
                {
                    if (OnGround != null)
                    {
                        OnGround(this);
                    }
                }
            }
        }
        
        #endregion
    }
}
