/*
 * Moves and turns a free camera. On non-mobile platforms the Horizontal and Vertical axes plus the
 * R and F keys move it each frame, while sliding input from InputManager turns it. Start caches
 * the Camera, subscribes to SlidingEvent and copies the sliding thresholds into InputManager, and
 * OnDestroy unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using EngineCommon.Basis;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    /// <summary>
    /// 实现第一人称摄像机
    /// </summary>
    [AddComponentMenu("SylaNo/Camera/FirstPersonCamera")]
    public sealed class FirstPersonCamera : CameraBase
    {
        public int slidingMinPixel = 5;
        public float slidingMinTime = 0.1f;
        public float slidSpeed = 1.0f;
        public float moveSpeed = 1.0f;

        private Camera m_Camera = null;

        //划屏数据
        private Vector3 m_StartSliding = Vector3.zero;

        #region [event]
        void Start()
        {
            m_Camera = camera;

            InputManager.Instance.SlidingEvent += OnSliding;
            InputManager.Instance.slidingMinPixel = slidingMinPixel;
            InputManager.Instance.slidingMinTime = slidingMinTime;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            InputManager.Instance.SlidingEvent -= OnSliding;
        }
        #endregion

        #region [class method]
        public void Update()
        {
            //处理
            if (!CoreUtility.IsMobile())
            {
                float x = Input.GetAxis("Horizontal");
                float z = Input.GetAxis("Vertical");
                float y = (Input.GetKey(KeyCode.R) ? 1.0f : 0.0f) - (Input.GetKey(KeyCode.F) ? 1.0f : 0.0f);

                // Example: moveSpeed 1 at deltaTime 0.02 gives 1 × 0.02 × 10 = 0.2 units per frame
                // at full axis input.
                float posSpeed = moveSpeed * Time.deltaTime * 10;
                Vector3 moveDir = new Vector3(x * posSpeed, y * posSpeed, z * posSpeed);

                // Rotating the input by the camera's rotation makes movement follow where the
                // camera faces, tilt included.
                m_Camera.transform.localPosition += m_Camera.transform.rotation * moveDir;
            }
        }

        private void OnSliding(List<PositionInfo> posInfos)
        {
            if (posInfos.Count == 0)
                return;

            for (int i = 0; i < posInfos.Count; i++)
            {
                PositionInfo posInfo = posInfos[i];
                // Only the sliding point with id 1 turns the camera.
                if (posInfo.id != 1)
                    continue;

                // A point that is not staying has just begun, so resetting the start makes its
                // first delta zero.
                if (!posInfo.stay)
                {
                    m_StartSliding = posInfo.current;
                }
                
                Vector3 deltaOffset = posInfo.current - m_StartSliding;
                // The delta is measured since the previous event. Example: a 10 pixel horizontal
                // slide with slidSpeed 1 and deltaTime 0.02 gives 10 × 1 × 0.02 × 20 = 4 degrees
                // of yaw.
                Vector3 euler = m_Camera.transform.localEulerAngles;

                //水平方向左右移动 意即在绕Y轴转动 欧拉角在Y轴上有变化
                euler.y += deltaOffset.x * slidSpeed * Time.deltaTime * 20;
                //垂直方向左右移动 意即在绕X轴转动 欧拉角在X轴上有变化
                euler.x -= deltaOffset.y * slidSpeed * Time.deltaTime * 20;

                m_Camera.transform.localEulerAngles = euler;

                m_StartSliding = posInfo.current;
            }            
        }
        #endregion
    }
}
