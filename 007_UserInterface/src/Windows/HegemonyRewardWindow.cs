using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 争霸战斗奖励: the result of a hegemony attack, shown with its SceneMissionReward.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyRewardWindow")]
    public class HegemonyRewardWindow : UIWindow
    {
    }
}
