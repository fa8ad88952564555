/*
 * Holds editor-assigned references for one popup panel: two labels plus gold and silver icon
 * objects that PvpPopUpWindow toggles.
 */
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 竞技擂台面板预封装对象
    /// </summary>
    public class PvpPopupItem : MonoBehaviour {

        public UILabel upLabel = null;
        public UILabel downLabel = null;
        public GameObject gold = null;
        public GameObject sliver = null;
    }
}
