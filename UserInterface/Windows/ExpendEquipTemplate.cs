using UnityEngine;
using UserInterface.Controls;
using GameObj.Assistant;

namespace UserInterface.Windows
{
    /// <summary>
    /// 消耗装备: a row of the list of equipment a growth can use up; it shows its equipment and
    /// whether it is chosen.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/ExpendEquipTemplate")]
    public class ExpendEquipTemplate : UIListViewItem
    {
        [SerializeField]
        private UIGridItem icon = null;

        [SerializeField]
        private GameObject lockMark = null;

        private ItemDataBase m_EquipData = null;

        /// <summary>
        /// The equipment of the row, or null for an empty row.
        /// </summary>
        public ItemDataBase EquipData
        {
            get { return m_EquipData; }
        }

        /// <summary>
        /// Shows the equipment (none for null) and whether it is chosen.
        /// </summary>
        public void SetEquipInfo(ItemDataBase equip, bool isLock)
        {
            m_EquipData = equip;
            icon.ShowItemInfo(equip, (int)CalcFunctionHelper.ItemAttr.icon);
            lockMark.SetActive(isLock);
        }
    }
}
