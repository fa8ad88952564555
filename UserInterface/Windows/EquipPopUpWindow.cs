using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 装备弹窗: an equipment shown as ItemPopUpWindow shows an item (name, tips, count); requestDataArray: the item (ItemDataBase) and where it is shown from (0 the bag, 2 a reward ...).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/EquipPopUpWindow")]
    public sealed class EquipPopUpWindow : ItemPopUpWindow
    {
    }
}
