using CoreSystem.Basis;
using UnityEngine;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 神秘商店 魂: the mystery shop's part that eats heroes into souls. clearServantEquip is told
    /// when the server has taken off a picked hero's equipment, while the shop shows.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/MysterySoulTemplate")]
    public class MysterySoulTemplate : MonoBehaviour
    {
        public static DefaultHandler clearServantEquip = null;
    }
}
