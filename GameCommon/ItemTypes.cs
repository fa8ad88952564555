/*
 * Three item kinds: ITEM_STUFF 0, ITEM_EQUIP 1 and ITEM_TALENT 2.
 */
namespace GameCommon
{
    public enum ItemTypes
    {
        ITEM_STUFF = 0,
        ITEM_EQUIP = 1,
        ITEM_TALENT = 2
    }
}
