/*
 * Twenty-one login message identifiers numbered 0 to 20, mostly _REQ/_RSP pairs in which each
 * response is one above its request.
 */
namespace GameCommon
{
    public enum LoginMsgIDs
    {
        LOG_IN_CHK_REQ = 0,
        LOG_IN_CHK_RSP = 1,
        LOG_IN_REQ = 2,
        LOG_IN_RSP = 3,
        LOG_OUT_REQ = 4,
        LOG_OUT_RSP = 5,
        LOG_CREATE_PLAYER_REQ = 6,
        LOG_CREATE_PLAYER_RSP = 7,
        LOG_SELECT_FIRST_SERVANT_REQ = 8,
        LOG_SELECT_FIRST_SERVANT_RSP = 9,
        GEN_RAND_NAME_REQ = 10,
        GEN_RAND_NAME_RSP = 11,
        /// <summary>
        /// Has no matching response, so the pairs after it start on odd values, such as 13 and 14.
        /// </summary>
        REMOVE_RAND_NAME_REQ = 12,
        LOG_DELETE_PLAYER_REQ = 13,
        LOG_DELETE_PLAYER_RSP = 14,
        LOG_PLAYER_DISCONNECT = 15,
        LOG_UPDATE_QUEUE_INFO = 16,
        LOG_RECONNECT = 17,
        LOG_RECONNECT_RSP = 18,
        LOG_ACTIVE_SUCCESS = 19,
        LOG_ACTIVE_SUCCESS_RSP = 20
    }
}
