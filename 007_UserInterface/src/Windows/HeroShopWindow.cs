using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 英雄商店: the hero shelves' shop (3 and 4); GetShopInfoRsp commands it when their goods came.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HeroShopWindow")]
    public sealed class HeroShopWindow : UIWindow
    {
    }
}
