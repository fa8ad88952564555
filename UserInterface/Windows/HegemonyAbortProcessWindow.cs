using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 霸业中止进程: shown again with the item last asked for (lastItem) once a token was bought.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyAbortProcessWindow")]
    public sealed class HegemonyAbortProcessWindow : UIWindow
    {
        /// <summary>The item the window was last shown for.</summary>
        public static object lastItem = null;
    }
}
