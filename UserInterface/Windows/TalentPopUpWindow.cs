/*
 * Builds a talent pop-up from a TalentPopUpWindowData passed as the first element of
 * requestDataArray. Before the window shows, it looks up the talent config by the item's class id
 * to get the name, and uses the item's count as the level. The close handler hides the window.
 */
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// What a talent pop-up shows: the talent (an item whose count is its level), where it is
    /// shown from and its buttons.
    /// </summary>
    public class TalentPopUpWindowData
    {
        public const int ITEM_POS_OTHER = 0;

        public const int BUTTON_TYPE_CLOSE = 0;

        public int maxLevel;
        public ItemDataBase item;
        public int itemPos;
        public int buttonType;
        public object param;

        public TalentPopUpWindowData(int maxLevel, ItemDataBase item, int itemPos, int buttonType, object param = null)
        {
            this.maxLevel = maxLevel;
            this.item = item;
            this.itemPos = itemPos;
            this.buttonType = buttonType;
            this.param = param;
        }
    }

    /// <summary>
    /// 天赋弹窗: a talent's name and level; requestDataArray: a TalentPopUpWindowData.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/TalentPopUpWindow")]
    public sealed class TalentPopUpWindow : UIWindow
    {
        [SerializeField]
        private UILabel nameLabel = null;

        [SerializeField]
        private UILabel levelLabel = null;

        protected override void OnPreShow()
        {
            // A null or empty array, or a first element of another type, gives null, so both
            // labels are cleared instead of throwing.
            TalentPopUpWindowData data = requestDataArray != null && requestDataArray.Length > 0 ? requestDataArray[0] as TalentPopUpWindowData : null;
            TalentCfgData cfg = data != null && data.item != null ? TalentCfgHelper.Instance.Get(data.item.class_id_) : null;
            // The name is empty when no talent config matches the class id.
            nameLabel.text = cfg != null ? cfg.name_ : string.Empty;
            // The item's count_ is the talent's level.
            levelLabel.text = data != null && data.item != null ? data.item.count_.ToString() : string.Empty;
            base.OnPreShow();
        }

        private void OnClose(UIEventDispatcher sender)
        {
            Hide();
        }
    }
}
