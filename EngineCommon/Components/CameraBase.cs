/*
 * Base for cameras that announce the attached Camera to AppStarter.CameraChanged on Awake,
 * announce null on destroy and turn off useGUILayout when enabled; overrides must call base to
 * keep this.
 */
using UnityEngine;
using CoreSystem.App;

namespace EngineCommon.Components
{
    /// <summary>
    /// 摄像机基类
    /// </summary>
    public abstract class CameraBase : MonoBehaviour
    {
        protected virtual void Awake()
        {
            if (camera != null)
            {
                AppStarter.CameraChanged(camera);
            }
        }

        protected virtual void OnDestroy()
        {
            if (camera != null)
            {
                AppStarter.CameraChanged(null);
            }
        }

        protected virtual void OnEnable()
        {
            useGUILayout = false;
        }
    }
}
