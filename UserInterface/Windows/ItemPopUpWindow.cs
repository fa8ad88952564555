/*
 * Fills an item's name, tips and count before showing. The name is prefixed with its quality
 * colour from the item config. A missing item or config leaves the name and tips empty.
 */
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// 物品弹窗: an item's name, tips and count; requestDataArray: the item (ItemDataBase) and where it is shown from (0 the bag, 2 a reward ...).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/ItemPopUpWindow")]
    public class ItemPopUpWindow : UIWindow
    {
        [SerializeField]
        private UILabel nameLabel = null;

        [SerializeField]
        private UILabel tipsLabel = null;

        [SerializeField]
        private UILabel countLabel = null;

        protected override void OnPreShow()
        {
            // This class reads only the first entry, so any extra entries are left to whatever
            // else uses the array.
            ItemDataBase item = requestDataArray != null && requestDataArray.Length > 0 ? requestDataArray[0] as ItemDataBase : null;
            ItemCfgDataHelper cfg = item != null ? ItemCfgHelper.Instance.Get(item.class_id_) : null;
            nameLabel.text = cfg != null ? ColorCfgHelper.Instance.GetQualityColor(cfg.data.quality_) + cfg.data.name_ : string.Empty;
            tipsLabel.text = cfg != null ? cfg.data.tips_ : string.Empty;
            // The count comes from the item, not the config, so an item with an unknown class id
            // still shows its count.
            countLabel.text = item != null ? item.count_.ToString() : string.Empty;
            base.OnPreShow();
        }

        private void OnClose(UIEventDispatcher sender)
        {
            Hide();
        }
    }
}
