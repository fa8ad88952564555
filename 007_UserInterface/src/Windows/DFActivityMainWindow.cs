using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 兵临城下主界面: the defend activity's main panel.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/DFActivityMainWindow")]
    public class DFActivityMainWindow : UIWindow
    {
        /// <summary>
        /// Whether the player is inside the defend activity; a death or the end of a fight
        /// clears it.
        /// </summary>
        public static bool isEnterDefend = false;
    }
}
