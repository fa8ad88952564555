/*
 * Fills a gift bag's labels from its item config before showing and keeps the item, so the use
 * button can raise USE_GILF with that item's guid. Either button then hides the window. A missing
 * item or config leaves both labels empty.
 */
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 礼包弹窗: a gift bag's name and tips; requestDataArray: the item (ItemDataBase) and its
    /// button, BUTTON_USER (open the gift: USE_GILF) or BUTTON_CLOSE (only close).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/GiftPopUpWindow")]
    public sealed class GiftPopUpWindow : UIWindow
    {
        public const int BUTTON_USER = 0;

        public const int BUTTON_CLOSE = 1;

        [SerializeField]
        private UILabel nameLabel = null;

        [SerializeField]
        private UILabel tipsLabel = null;

        [SerializeField]
        private GameObject useButton = null;

        private ItemDataBase item = null;

        protected override void OnPreShow()
        {
            item = requestDataArray != null && requestDataArray.Length > 0 ? requestDataArray[0] as ItemDataBase : null;
            // If the second entry is missing, it counts as BUTTON_CLOSE. For example, an array
            // holding only the item shows just the close button. Convert.ToInt32 accepts any boxed
            // numeric type here.
            int button = requestDataArray != null && requestDataArray.Length > 1 ? System.Convert.ToInt32(requestDataArray[1]) : BUTTON_CLOSE;
            ItemCfgDataHelper cfg = item != null ? ItemCfgHelper.Instance.Get(item.class_id_) : null;
            nameLabel.text = cfg != null ? ColorCfgHelper.Instance.GetQualityColor(cfg.data.quality_) + cfg.data.name_ : string.Empty;
            tipsLabel.text = cfg != null ? cfg.data.tips_ : string.Empty;
            // The use button needs both BUTTON_USER and a found item, so {null, 0} still hides it.
            useButton.SetActive(button == BUTTON_USER && item != null);
            base.OnPreShow();
        }

        private void OnUse(UIEventDispatcher sender)
        {
            // Checked again because item is reset on every show.
            if (item != null)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.USE_GILF, item.guid_);
            }
            Hide();
        }

        private void OnClose(UIEventDispatcher sender)
        {
            Hide();
        }
    }
}
