/*
 * Eleven identifiers numbered 0 to 10; the offline list and match-over messages each have a _DB or
 * _DD variant beside the plain one.
 */
namespace GameCommon
{
    public enum PvPMsgIDs
    {
        REQ_OFFLINE_PVPLIST = 0,
        REQ_OFFLINE_PVPLIST_DB = 1,
        RSP_OFFLINE_PVPLIST = 2,
        RSP_OFFLINE_PVPLIST_DB = 3,
        PLAYER_REQUEST_ENTER_ROOM = 4,
        PLAYER_MATCH_OVER = 5,
        PLAYER_MATCH_OVER_DD_REQ = 6,
        PLAYER_MATCH_OVER_DD_RSP = 7,
        PLAYER_ENTER_OFFLINE_PVP_SUCCESS = 8,
        PLAYER_RANK_CHANGE = 9,
        PLAYER_ENTER_OFFLINE_PVP_FAILD = 10
    }
}
