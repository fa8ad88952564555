/*
 * Lists the bag's other equipment of the shown equipment's class, lets the player pick up to
 * FUSION_COUNT of them as materials, and sends the fusion request. RefreshData sets the shown
 * equipment and rebuilds the list. Each click toggles a row through SelectItem, and UpdateSlots
 * then redraws the slots, the rows' marks and the data binders. OnFusion needs RefreshData to have
 * run first, because it sends the shown equipment's guid and owner guid.
 */
namespace UserInterface.Windows
{
    using System.Collections.Generic;
    using UnityEngine;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Events;
    using GameObj;
    using GameObj.Assistant;
    using GameObj.Configs;
    using UserInterface.Data;

    /// <summary>
    /// 装备升阶: five equipment of the same class are fused into the shown one
    /// (EQUIP_FUSION with their guids).
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EquipFusionTemplate")]
    public class EquipFusionTemplate : UIDataSource
    {
        /// <summary>
        /// How many equipment a fusion uses.
        /// </summary>
        public const int FUSION_COUNT = 5;

        [SerializeField]
        private UIListView equipListView = null;

        /// <summary>
        /// The slots of the chosen equipment, in their order.
        /// </summary>
        [SerializeField]
        private List<UIGridItem> fusionSlots = new List<UIGridItem>();

        [SerializeField]
        private UIPlayTween effectObject = null;

        /// <summary>
        /// The shown equipment's name with its quality colour prepended, or empty when its class
        /// has no item config.
        /// </summary>
        [SerializeField] [HideInInspector] protected string equipName = string.Empty;

        /// <summary>
        /// The equipment being upgraded, set by RefreshData; OnFusion sends its guid and owner
        /// guid.
        /// </summary>
        private ItemDataBase equipdata = null;

        /// <summary>
        /// The bag's equipment of the class, the shown one left out.
        /// </summary>
        private List<ItemDataBase> equipList = new List<ItemDataBase>();

        /// <summary>
        /// The chosen materials in click order, never more than FUSION_COUNT; slot i shows entry i.
        /// </summary>
        private List<ItemDataBase> fusionData = new List<ItemDataBase>();

        public void Init()
        {
        }

        public void ChangeState(bool flag)
        {
            gameObject.SetActive(flag);
            // The binder and click handler are attached only while the template is active and
            // detached when it is hidden.
            if (flag)
            {
                equipListView.dataBinder += FillData;
                equipListView.selectItemEvent += SelectItem;
            }
            else
            {
                equipListView.dataBinder -= FillData;
                equipListView.selectItemEvent -= SelectItem;
            }
        }

        public void ClearData()
        {
            // Only forgets the choice; the slots and row marks keep their look until the next
            // UpdateSlots.
            fusionData.Clear();
        }

        public void PlayEffect()
        {
            effectObject.Play(true);
        }

        /// <summary>
        /// The slot of a chosen equipment, for the guide.
        /// </summary>
        public Transform DoSearch(int index)
        {
            return index >= 0 && index < fusionSlots.Count ? fusionSlots[index].transform : null;
        }

        public void RefreshData(ItemDataBase itemdata)
        {
            equipdata = itemdata;
            ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(itemdata.class_id_);
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, itemdata);
            equipName = cfg != null ? ColorCfgHelper.Instance.GetQualityColor(quality) + cfg.data.name_ : string.Empty;
            equipList.Clear();
            foreach (ItemDataBase item in DataProvider.LocalFullPlayerData.bag_data_.items_.Values)
            {
                // Comparing guids keeps the shown equipment itself out of its own material list.
                if (item.class_id_ == itemdata.class_id_ && item.guid_ != itemdata.guid_)
                {
                    equipList.Add(item);
                }
            }
            // Chosen items not found in the rebuilt list, such as materials consumed by a fusion,
            // drop out of the choice.
            fusionData.RemoveAll(item => !equipList.Contains(item));
            equipListView.Refresh(0, equipList.Count);
            UpdateSlots();
        }

        private void UpdateSlots()
        {
            for (int i = 0; i < fusionSlots.Count; ++i)
            {
                // Slots past the chosen count get null and show empty; with 3 chosen, slots 3 and
                // 4 are blank.
                fusionSlots[i].ShowItemInfo(i < fusionData.Count ? fusionData[i] : null, (int)CalcFunctionHelper.ItemAttr.icon);
            }
            // Redraws the rows so each row's chosen mark follows fusionData.
            equipListView.Refresh();
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        private bool FillData(UIListView listview, GameObject obj, int index)
        {
            obj.GetComponent<ExpendEquipTemplate>().SetEquipInfo(equipList[index], fusionData.Contains(equipList[index]));
            return true;
        }

        /// <summary>
        /// A row clicked is chosen, or given up when it was.
        /// </summary>
        private void SelectItem(GameObject obj, int index)
        {
            ItemDataBase item = equipList[index];
            // Remove returning true means the row was already chosen, so the click only unchooses
            // it. Otherwise the row is added if fewer than five are chosen; with five chosen, a
            // sixth click does nothing. Removing an earlier choice shifts later ones down a slot.
            if (!fusionData.Remove(item) && fusionData.Count < FUSION_COUNT)
            {
                fusionData.Add(item);
            }
            UpdateSlots();
        }

        /// <summary>
        /// 升阶: with five equipment chosen, asks the server to fuse them.
        /// </summary>
        private void OnFusion(UIEventDispatcher sender)
        {
            // Fewer than five materials only shows a tip, and nothing is sent.
            if (fusionData.Count < FUSION_COUNT)
            {
                FlyTipsWindow.PushFlyTips("请选择升阶材料");
                return;
            }
            List<long> ids = new List<long>();
            for (int i = 0; i < fusionData.Count; ++i)
            {
                ids.Add(fusionData[i].guid_);
            }
            // The materials' guids go in the order they were chosen.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EQUIP_FUSION, equipdata.guid_, equipdata.owner_guid_, ids);
        }
    }
}
