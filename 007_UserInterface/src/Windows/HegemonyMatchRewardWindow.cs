using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 闯关奖励: the reward of the floor reached, shown with that floor.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyMatchRewardWindow")]
    public sealed class HegemonyMatchRewardWindow : UIWindow
    {
    }
}
