/*
 * Places a camera ZoomValue units back from a focus point that follows LookAtTarget, looking along
 * a direction that eases toward a pitched target direction. Each step runs rotation, movement and
 * zoom in that order, then writes the camera's position and forward. Rotation follows an
 * accelerate, cruise and decelerate plan that is rebuilt whenever the target direction changes.
 * Outside play mode every Update snaps through Immediate.
 */
using UnityEngine;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    /// <summary>
    /// 实现第三人称摄像机
    /// </summary>
    [AddComponentMenu("SylaNo/Camera/ThirdPersonCamera")]
    [ExecuteInEditMode]
    public sealed class ThirdPersonCamera : CameraBase
    {
        //方位角
        public float YawAngle = 0f;
        //极角
        public float PitchAngle = 45f;
        //视线方向
        public Transform LookAtTarget;

        /// <summary>
        /// When false the focus snaps to the target every frame; when true, MoveFreeWidth and
        /// MoveFreeHeight set a screen box the target may drift in.
        /// </summary>
        public bool MoveFreeRect = false;
        //跟随目标自由度
        public float MoveFreeWidth = 0.2f;
        public float MoveFreeHeight = 0.2f;

        public float MoveAcceleration = 100f; //每秒移动百分之多少

        public float RotateAcceleration = 180f; //每秒转动多少角度

        public float ZoomValue = 20f; //当前视距
        public float ZoomMovement = 0f; //当前滚动
        public float ZoomSpeed = 1f; //视距移动速度
        public float ZoomAttenuation = 1f; //视距滚动衰减
        public float ZoomMin = 2f; //最小视距
        public float ZoomMax = 30f; //最大视距

        private Camera m_Camera = null;

        private Vector3 m_CurrentPosition = Vector3.zero;

        //旋转属性
        private float m_RotateCurrentSpeed = 0;
        /// <summary>
        /// Plan for the current turn: elapsed time, the three phase durations, the angle covered
        /// while accelerating, and the whole angle.
        /// </summary>
        private float m_RotateElapsedTime = 0;
        private float m_RotateAccTime = 0;
        private float m_RotateDecTime = 0;
        private float m_RotateAvgTime = 0;
        private float m_RotateAccAngle = 0;
        private float m_RotateTotalAngle = 0;

        private Vector3 m_BeginDirection = Vector3.zero;
        private Vector3 m_CurrentDirection = Vector3.zero;
        private Vector3 m_LastTargetDirection = Vector3.zero;

        public Transform DirectionProxy;

        /// <summary>
        /// A float.MaxValue time step finishes the rotation plan at once and gives the movement
        /// catch-up a factor of 1; m_Camera must already be set by Start.
        /// </summary>
        public void Immediate()
        {
            if (LookAtTarget == null) 
                return;

            ProcessRotation(float.MaxValue);
            ProcessMovement(float.MaxValue);
            ProcessZooming(float.MaxValue);

            // Example: a focus at the origin, direction (0, -0.707, 0.707) and ZoomValue 20 place
            // the camera at (0, 14.14, -14.14).
            Vector3 position = m_CurrentPosition - m_CurrentDirection * ZoomValue;

            m_Camera.transform.position = position;
            m_Camera.transform.forward = m_CurrentDirection;
        }

        #region [event]
        void Start()
        {
            m_Camera = camera;
            if (m_Camera == null)
                m_Camera = Camera.main;

            if (DirectionProxy == null)
                DirectionProxy = transform;

            // When the target is unset or is this object's transform, it is cleared and Update
            // does nothing until one is assigned.
            if (LookAtTarget == null || LookAtTarget == m_Camera || LookAtTarget == transform)
            {
                LookAtTarget = null;
                return;
            }

            Immediate();
        }
        #endregion

        #region [class method]
        public void Update()
        {
            if (LookAtTarget == null)
                return;

            if (!Application.isPlaying)
            {
                Immediate();
                return;
            }

            ProcessRotation(Time.deltaTime);
            ProcessMovement(Time.deltaTime);
            ProcessZooming(Time.deltaTime);

            Vector3 position = m_CurrentPosition - m_CurrentDirection * ZoomValue;

            m_Camera.transform.position = position;
            m_Camera.transform.forward = m_CurrentDirection;
        }

        //处理移动物体
        private void ProcessMovement(float deltaTime)
        {
            Vector3 pTargetCoords = LookAtTarget.position;

            Vector3 d = (pTargetCoords - m_CurrentPosition);
            // This is the fraction of the gap closed this step, capped at 1. MoveAcceleration 10
            // at deltaTime 0.02 closes 0.2 of the gap, while 100 closes all of it.
            Vector3 move = d * Mathf.Min(deltaTime * MoveAcceleration, 1);

            if (!MoveFreeRect)
            {
                m_CurrentPosition = pTargetCoords;

                return;
            }

            //世界坐标对齐物体位置，转为屏幕坐标
            Vector3 cameraCoords = m_Camera.WorldToScreenPoint(LookAtTarget.position);

            //获得屏幕位置相对于屏幕中心坐标的相关比
            float screenCenterX = cameraCoords.x / Screen.width;
            // Target's screen position as fractions 0 to 1 of the screen width and height.
            float screenCenterY = cameraCoords.y / Screen.height;

            //获得屏幕中心边界大小与屏幕大小的相关比
            float screenBoundWidth = Mathf.Abs(0.5f - MoveFreeWidth);
            // With MoveFreeWidth 0.2, the free box runs from 0.3 to 0.3 + 0.2 × 2 = 0.7 of the
            // width.
            float screenBoundHeight = Mathf.Abs(0.5f - MoveFreeHeight);

            //如果屏幕超出边界将得到相关比，在边界内则返回0
            //计算物体与左右中心自由区的位置关系
            //计算物体与上下中心自由区的位置关系
            float offsetX = Mathf.Max(screenBoundWidth - screenCenterX, 0) + Mathf.Max(screenCenterX - screenBoundWidth - MoveFreeWidth * 2, 0);
            // Each offset is how far the target lies outside the box on that axis. Example: x 0.9
            // and y 0.5 give 0.2 + 0, so the focus moves 0.2 of this step's catch-up.
            float offsetY = Mathf.Max(screenBoundHeight - screenCenterY, 0) + Mathf.Max(screenCenterY - screenBoundHeight - MoveFreeHeight * 2, 0);
            float offsetMagnitude = offsetX + offsetY;

            //超出边界才重新偏移
            if (offsetMagnitude != 0)
            {
                m_CurrentPosition += move * offsetMagnitude;
            }
        }

        private void ProcessRotation(float deltaTime)
        {
            Vector3 targetDirection = Vector3.forward;

            if (DirectionProxy != null)
            {
                Vector3 right;
                // The proxy's forward is flattened to the horizontal plane; when it points
                // straight up or down, normalizing yields zero and world forward is used instead.
                Vector3 forward = DirectionProxy.forward;

                forward.y = 0;
                forward.Normalize();

                if (forward == Vector3.zero)
                    forward = Vector3.forward;

                // In Unity's left-handed axes Cross(forward, up) points left, so rotating about
                // its negative tilts the view down for a positive PitchAngle, as Quaternion.Euler
                // does; YawAngle is ignored here.
                right = Vector3.Cross(forward, Vector3.up);
                if (right == Vector3.zero)
                    right = Vector3.right;

                targetDirection = Quaternion.AngleAxis(PitchAngle, -right) * forward;
            }
            else
            {
                targetDirection = Quaternion.Euler(PitchAngle, YawAngle, 0) * Vector3.forward;
            }

            // Replanning happens only when the target direction changes, so a steady target lets
            // the current plan run to its end.
            if (m_LastTargetDirection != targetDirection) 
            {
                if(m_CurrentDirection == Vector3.zero)
                    m_CurrentDirection = targetDirection;

                //计算出旋转角度
                m_RotateTotalAngle = Vector3.Angle(targetDirection, m_CurrentDirection);

                //加速到一半角度的时间 2as=Vt*Vt-V0*V0
                float vet = Mathf.Sqrt(2 * (m_RotateTotalAngle * 0.5f) / RotateAcceleration);
                float maxV = RotateAcceleration * vet;//首先计算出最大速度
                float accV = maxV - m_RotateCurrentSpeed;//从当前速度加速到最大速度的Tick值
                
                //如果要转动的方向和当前的转动方向相同 并且 停止点正好在最大速度停止点之前
                if (accV <= 0)//最大速度小于当前速度
                {
                    // With no acceleration or cruise, the deceleration phase starts at
                    // RotateAcceleration × m_RotateDecTime, which is the current speed.
                    m_RotateAccTime = 0;
                    m_RotateDecTime = m_RotateCurrentSpeed / RotateAcceleration; //当前速度减速的时间
                    m_RotateAvgTime = 0;
                    m_RotateAccAngle = 0;
                }
                else
                {
                    m_RotateAccTime = accV / RotateAcceleration; //kA=Vt-V0
                    // In the 90 degree example both times are 0.707 s and each phase covers 45
                    // degrees, leaving no cruise. A nonzero starting speed shrinks the
                    // acceleration angle and leaves cruise time.
                    m_RotateDecTime = maxV / RotateAcceleration; //减速时间(最大速度的减速时间)

                    //加速段多转的角度
                    m_RotateAccAngle = m_RotateCurrentSpeed * m_RotateAccTime + RotateAcceleration * m_RotateAccTime * m_RotateAccTime * 0.5f;
                    //减速段多转的角度
                    float decAngle = maxV * m_RotateDecTime - RotateAcceleration * m_RotateDecTime * m_RotateDecTime * 0.5f;
                    //判断还剩余多少角度
                    float leftAngle = (m_RotateTotalAngle - m_RotateAccAngle - decAngle);

                    //以最大速度匀速多少时间
                    m_RotateAvgTime = leftAngle / maxV;
                }

                if (m_RotateAccTime != m_RotateDecTime)
                    m_RotateElapsedTime = 0;

                m_RotateElapsedTime = 0;
                m_BeginDirection = m_CurrentDirection;
                m_LastTargetDirection = targetDirection;
            }

            // Elapsed time picks the phase: accelerating for m_RotateAccTime, then cruising for
            // m_RotateAvgTime, then decelerating for m_RotateDecTime, then done.
            m_RotateElapsedTime += deltaTime;

            //匀加速度时间
            if (m_RotateElapsedTime < m_RotateAccTime)
            {
                // Recovers the starting speed from the acceleration angle; m_RotateAccTime is
                // positive here because the elapsed time, never negative, is below it.
                float currentSpeed = (m_RotateAccAngle - RotateAcceleration * m_RotateAccTime * m_RotateAccTime * 0.5f) / m_RotateAccTime;
                float duration = m_RotateElapsedTime;

                //Vt=V0+at
                m_RotateCurrentSpeed = currentSpeed + RotateAcceleration * duration;
                //S=V0t+at^2/2
                float endAngle = currentSpeed * duration + RotateAcceleration * duration * duration * 0.5f;

                m_CurrentDirection = Vector3.Slerp(m_BeginDirection, targetDirection, endAngle / m_RotateTotalAngle);
            }
            //匀速时间
            else if (m_RotateElapsedTime - m_RotateAccTime < m_RotateAvgTime)
            {
                float duration = m_RotateElapsedTime - m_RotateAccTime;
                float currentSpeed = RotateAcceleration * m_RotateDecTime;

                m_RotateCurrentSpeed = currentSpeed;
                //S=Vt;
                float endAngle = m_RotateAccAngle + m_RotateCurrentSpeed * duration;

                m_CurrentDirection = Vector3.Slerp(m_BeginDirection, targetDirection, endAngle / m_RotateTotalAngle);
            }
            //匀减速度时间
            else if (m_RotateElapsedTime - m_RotateAccTime - m_RotateAvgTime < m_RotateDecTime)
            {
                float currentSpeed = RotateAcceleration * m_RotateDecTime;
                float duration = m_RotateElapsedTime - m_RotateAccTime - m_RotateAvgTime;

                //Vt=V0+at
                m_RotateCurrentSpeed = currentSpeed - RotateAcceleration * duration;
                //V0t-at*t/2
                float endAngle = currentSpeed * duration - RotateAcceleration * duration * duration * 0.5f;
                //加速行驶角度+匀速转动的角度+减速转动的距离
                endAngle = m_RotateAccAngle + m_RotateAvgTime * currentSpeed + endAngle;

                m_CurrentDirection = Vector3.Slerp(m_BeginDirection, targetDirection, endAngle / m_RotateTotalAngle);
            }
            //achieved the max rotate length
            else
            {
                // Past the last phase the camera sits exactly on the target and the speed is
                // zeroed.
                m_RotateCurrentSpeed = 0;
                m_RotateElapsedTime = 0;
                m_CurrentDirection = targetDirection;
                m_BeginDirection = m_CurrentDirection;
            }
        }

        private void ProcessZooming(float deltaTime)
        {
            // Example: ZoomMovement 10, ZoomAttenuation 1 and deltaTime 0.02 add 0.2 to ZoomValue
            // and leave ZoomMovement at 9.8.
            ZoomValue += ZoomAttenuation * ZoomMovement * deltaTime;

            if (Mathf.Abs(ZoomMovement) > ZoomAttenuation)
            {
                ZoomMovement -= ZoomMovement * Mathf.Min(ZoomAttenuation * deltaTime, 1); //视图缩放逐渐衰减
            }
            else
            {
                // Once the scroll is no larger than ZoomAttenuation it stops, after which
                // ZoomValue is only clamped between ZoomMin and ZoomMax.
                ZoomMovement = 0;//视图缩放衰减到足够小将不再滚动 不然将永远不能停止滚动
            }

            //视图缩放区域限定
            ZoomValue = Mathf.Clamp(ZoomValue, ZoomMin, ZoomMax);
        }
        #endregion
    }
}
