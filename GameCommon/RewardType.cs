/*
 * Seven reward kinds numbered 0 to 6; the first three line up with ItemTypes by order and number.
 */
namespace GameCommon
{
    public enum RewardType
    {
        ITEM_TYPE = 0,
        EQUIP_TYPE = 1,
        TALENT_TYPE = 2,
        GIFTBAG_TYPE = 3,
        COVENANT_TYPE = 4,
        SERVANT_TYPE = 5,
        MONEY_TYPE = 6
    }
}
