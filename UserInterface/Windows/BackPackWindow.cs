using System.Collections.Generic;
using GameCommon;
using GameObj.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 背包界面: the equipment of the bag, one row each with its name and strengthen level; a row
    /// click opens that equipment's growth (UI_EQUIPGROWUP). A successful equipment change
    /// (ChangeEquipRsp) hides it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/BackPackWindow")]
    public sealed class BackPackWindow : UIWindow
    {
        [SerializeField]
        private UIListView equipList = null;

        private List<ItemDataBase> m_Equips = new List<ItemDataBase>();

        protected override bool OnInitialized()
        {
            equipList.dataBinder += BindEquip;
            equipList.selectItemEvent += OnSelectEquip;
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            m_Equips.Clear();
            // Items whose class id has no config entry are left out, as are items that are not
            // equipment.
            foreach (ItemDataBase item in DataProvider.LocalFullPlayerData.bag_data_.items_.Values)
            {
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(item.class_id_);
                if (cfg != null && (ItemTypes)cfg.data.item_type_ == ItemTypes.ITEM_EQUIP)
                    m_Equips.Add(item);
            }
            // BindEquip indexes m_Equips, so the list must be rebuilt before the view is refreshed
            // with its count.
            equipList.Refresh(0, m_Equips.Count);
            base.OnRefresh();
        }

        private bool BindEquip(UIListView sender, GameObject go, int index)
        {
            ItemDataBase item = m_Equips[index];
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, item);
            int level = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.strength_lv, item);
            // The quality colour prefix goes before the name.
            string name = ColorCfgHelper.Instance.GetQualityColor(quality) + ItemCfgHelper.Instance.Get(item.class_id_).data.name_;
            // A level of 0 shows the name alone; level 3 shows "name + 3". The first UILabel
            // found, inactive ones included, holds the text.
            go.GetComponentsInChildren<UILabel>(true)[0].text = level != 0 ? name + " + " + level : name;
            return true;
        }

        private void OnSelectEquip(GameObject go, int index)
        {
            // Indexes outside the list are ignored.
            if (index < 0 || index >= m_Equips.Count)
                return;
            // The bag hides before the event is raised, so the growth window opens with the bag
            // closed.
            Hide();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_EQUIPGROWUP, m_Equips[index].guid_);
        }
    }
}
