/*
 * Five enter and leave notices numbered 0 to 4, for creatures, players and items.
 */
namespace GameCommon
{
    public enum MoveMsgIDs
    {
        MOVE_CREATURE_ENTER_AOI = 0,
        MOVE_PLAYER_ENTER_AOI = 1,
        MOVE_CREATURE_LEAVE_AOI = 2,
        MOVE_ITEM_ENTER_AOI = 3,
        MOVE_ITEM_LEAVE_AOI = 4
    }
}
