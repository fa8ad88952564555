using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 背包界面: the bag; a successful equipment change (ChangeEquipRsp) hides it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/BackPackWindow")]
    public sealed class BackPackWindow : UIWindow
    {
    }
}
