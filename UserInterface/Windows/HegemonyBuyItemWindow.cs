using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 霸业令牌购买: asks to buy a hegemony token; the price reply (GetCommodityPriceRsp) writes
    /// its question and price, a purchase done (BuyCommodityRsp) hides it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyBuyItemWindow")]
    public sealed class HegemonyBuyItemWindow : UIWindow
    {
        /// <summary>The question with the price and count.</summary>
        public UILabel itemNum = null;

        /// <summary>The price.</summary>
        public UILabel itemNumTex = null;
    }
}
