using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 招募: the recruit window; isPause tells whether its draw animation is held while the game is
    /// away.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/RecruitWindow")]
    public sealed class RecruitWindow : UIWindow
    {
        public static bool isPause = false;
    }
}
