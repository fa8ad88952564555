using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 功能限制提示: the warning of a growth window's part that is not open yet; the window shows
    /// and hides it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/LimitWarning")]
    public class LimitWarning : MonoBehaviour
    {
    }
}
