using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 争霸攻击目标: the opponent a hegemony match found, hidden when the match is cancelled.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyAttackTargetWindow")]
    public class HegemonyAttackTargetWindow : UIWindow
    {
    }
}
