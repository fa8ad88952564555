/*
 * Seven item operations numbered 0 to 6: a count change at 0, then six equipment operations.
 */
namespace GameCommon
{
    public enum ItemOpTypes
    {
        ITEM_COUNT_CHANGE = 0,
        EQUIP_GENERATE = 1,
        EQUIP_DESTORY = 2,
        EQUIP_STRENGTHEN = 3,
        EQUIP_UPSTAR = 4,
        EQUIP_UPGRADE = 5,
        EQUIP_MIX = 6
    }
}
