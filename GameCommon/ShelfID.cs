/*
 * Six shelves numbered 0 to 5; GIFT_SHELF is the zero default.
 */
namespace GameCommon
{
    public enum ShelfID
    {
        GIFT_SHELF = 0,
        SHOP_SHELF = 1,
        PVP_SHELF = 2,
        HERO_ITEM = 3,
        HERO_COVENANT = 4,
        SHOP_HIDE_SHELF = 5
    }
}
