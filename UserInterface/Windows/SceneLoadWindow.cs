using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 场景加载界面: the screen shown while a scene loads.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/SceneLoadWindow")]
    public sealed class SceneLoadWindow : UIWindow
    {
    }
}
