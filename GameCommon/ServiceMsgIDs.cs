/*
 * Ten service identifiers numbered 0 to 9: terrain queries at 0 to 3, AOI broadcasts at 4 to 8 in
 * the same order as MoveMsgIDs, and a script action at 9.
 */
namespace GameCommon
{
    public enum ServiceMsgIDs
    {
        SERVICE_TERRAIN_GET_WAYPOINT_REQ = 0,
        SERVICE_TERRAIN_GET_WAYPOINT_RSP = 1,
        SERVICE_TERRAIN_GET_RANDWAY_REQ = 2,
        SERVICE_TERRAIN_GET_CANMOVE = 3,
        SERVICE_AOI_BROADCAST_CREATURE_ENTER_AOI = 4,
        SERVICE_AOI_BROADCAST_PLAYER_ENTER_AOI = 5,
        SERVICE_AOI_BROADCAST_CREATURE_LEAVE_AOI = 6,
        SERVICE_AOI_BROADCAST_ITEM_ENTER_AOI = 7,
        SERVICE_AOI_BROADCAST_ITEM_LEAVE_AOI = 8,
        SERVICE_DO_SCRIPT_ACTION = 9
    }
}
