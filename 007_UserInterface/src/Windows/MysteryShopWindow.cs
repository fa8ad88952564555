using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 神秘商店: the mystery shop's goods (MysteryShopTemplate): buy, refresh and the countdown to
    /// the next refresh. The shop's replies redraw it (FlushShopData) and play its crit effect
    /// (double_effect).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MysteryShopWindow")]
    public sealed class MysteryShopWindow : UIWindow
    {
        /// <summary>The part a jump into the window opens (set before it is shown).</summary>
        public static int _index = 0;

        /// <summary>The crit effect.</summary>
        public UIPlayTween double_effect = null;

        [SerializeField]
        private MysteryShopTemplate shopTemplate = null;

        protected override bool OnInitialized()
        {
            shopTemplate.Init();
            return base.OnInitialized();
        }

        protected override void OnPostShow()
        {
            FlushShopData();
            base.OnPostShow();
        }

        protected override void OnUpdate()
        {
            shopTemplate.UpdateFlush();
            base.OnUpdate();
        }

        /// <summary>
        /// Shows the goods, the money and the refresh cost again.
        /// </summary>
        public void FlushShopData()
        {
            shopTemplate.RefreshData();
        }
    }
}
