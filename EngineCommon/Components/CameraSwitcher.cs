/*
 * Enables the CameraBase script of a requested type on the switcher's GameObject and disables
 * those of any other type. Static fields remember that GameObject and the last requested type. A
 * new switcher's Awake therefore reapplies the earlier choice and falls back to defaultCamera's
 * type only when no choice has been made.
 */
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// 相机切换组件
    /// </summary>
    [AddComponentMenu("SylaNo/Camera/CameraSwitcher")]
    public class CameraSwitcher : MonoBehaviour
    {
        // 默认访问
        public CameraBase defaultCamera = null;

        // 相机脚本类型
        private static System.Type ms_CameraType = null;
        // 相机附着的游戏物体
        private static GameObject ms_CameraGo = null;

        // 切换相机
        public static T Switch<T>() where T : CameraBase
        {
            return Switch(typeof(T)) as T;
        }

        // 切换相机，type必须是CameraBase的子类
        public static CameraBase Switch(System.Type cameraType)
        {
            if (cameraType == null) return null;

            // Only strict subclasses are accepted; CameraBase itself and unrelated types return
            // null.
            if (!cameraType.IsSubclassOf(typeof(CameraBase))) return null;

            ms_CameraType = cameraType;

            CameraBase camera = null;
            // ms_CameraGo is set in Awake, so a CameraSwitcher must have awakened before this
            // static call.
            CameraBase[] allCameras = ms_CameraGo.GetComponents<CameraBase>();
            for (int i = 0; i < allCameras.Length; ++i)
            {
                CameraBase subCamera = allCameras[i];
                // Match is by exact type: a subclass of cameraType is disabled like any other
                // camera.
                if (subCamera.GetType() == cameraType)
                {
                    camera = subCamera;
                }
                else
                {
                    subCamera.enabled = false;
                }
            }

            if(camera == null)
            {
                // When no camera of the requested type exists, one is added on demand.
                camera = ms_CameraGo.AddComponent(cameraType) as CameraBase;
            }

            camera.enabled = true;

            return camera;
        }

        private void Awake()
        {
            ms_CameraGo = gameObject;
            if (ms_CameraType == null)
            {
                // defaultCamera must be assigned when no type has been chosen yet.
                Switch(defaultCamera.GetType());
            }
            else
            {
                Switch(ms_CameraType);
            }
        }
    }
}
