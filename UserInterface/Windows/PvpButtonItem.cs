/*
 * Holds the editor-assigned label, sprite and idle and matching state objects for one PvP button
 * prefab.
 */
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 预封装对象
    /// </summary>
    public class PvpButtonItem : MonoBehaviour
    {
        public UILabel idle_enterMoney = null;
        public UILabel match_timeLeft = null;

        public UISprite btnColor = null;

        public GameObject _idleStatus = null;
        public GameObject _matchStatus = null;
    }
}
