using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// 使得摄像机实现沿指定的路径移动
    /// </summary>
    [AddComponentMenu("SylaNo/Camera/CurvePathCamera")]
    public sealed class CurvePathCamera : CameraBase
    {

    }
}
