using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    /// <summary>
    /// 神秘商店: the mystery shop's goods (MysteryShopTemplate): buy, refresh and the countdown to
    /// the next refresh. The shop's replies redraw it (FlushShopData) and play its crit effect
    /// (double_effect). Its tabs show part 0 the goods and part 1 the equipment splitting
    /// (MysteryEquipmentTemplate).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MysteryShopWindow")]
    public sealed class MysteryShopWindow : UIWindow
    {
        /// <summary>The part (tab) a jump into the window opens (set before it is shown).</summary>
        public static int _index = 0;

        /// <summary>The crit effect.</summary>
        public UIPlayTween double_effect = null;

        [SerializeField]
        private MysteryShopTemplate shopTemplate = null;

        [SerializeField]
        private UITabControl tabControl = null;

        [SerializeField]
        private MysteryEquipmentTemplate equipmentTemplate = null;

        protected override bool OnInitialized()
        {
            shopTemplate.Init();
            equipmentTemplate.Init();
            return base.OnInitialized();
        }

        protected override void OnPostShow()
        {
            tabControl.selectIndex = _index;
            FlushShopData();
            base.OnPostShow();
        }

        protected override void OnUpdate()
        {
            shopTemplate.UpdateFlush();
            base.OnUpdate();
        }

        /// <summary>
        /// A tab turned on: the equipment splitting's part reads the bag again.
        /// </summary>
        private void OnTabChanged()
        {
            if (UITabControl.current.value && tabControl.selectIndex == 1)
            {
                equipmentTemplate.RefreshData();
            }
        }

        /// <summary>
        /// Shows the goods, the money and the refresh cost again.
        /// </summary>
        public void FlushShopData()
        {
            shopTemplate.RefreshData();
        }

        /// <summary>
        /// A split done: the splitting part lets go of the equipment picked, gone from the bag,
        /// and shows the bag and the soul again.
        /// </summary>
        public void FlushSplitData()
        {
            equipmentTemplate.CancelSelect(null);
        }
    }
}
