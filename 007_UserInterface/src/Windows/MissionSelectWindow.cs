using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 关卡选择: the missions of a battle (requestDataArray: its index and type).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MissionSelectWindow")]
    public sealed class MissionSelectWindow : UIWindow
    {
    }
}
