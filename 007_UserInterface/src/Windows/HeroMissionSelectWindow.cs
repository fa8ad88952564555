using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 英雄关卡选择: the hero missions.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HeroMissionSelectWindow")]
    public sealed class HeroMissionSelectWindow : UIWindow
    {
    }
}
