/*
 * Twenty-four hegemony message identifiers numbered 0 to 23; four of them form _REQ/_RSP pairs
 * with each response one above its request, and most of the rest stand alone.
 */
namespace GameCommon
{
    public enum HegemonyMsgIDs
    {
        MISC_HEGEMONY_INIT_MATCH = 0,
        MISC_HEGEMONY_INIT_MATCH_REQ = 1,
        MISC_HEGEMONY_INIT_MATCH_RSP = 2,
        MISC_HEGEMONY_ENABLE_MATCH = 3,
        MISC_HEGEMONY_SAVE_DATA = 4,
        MISC_HEGEMONY_LOCK_CHANGE = 5,
        MISC_HEGEMONY_MATCH_REQ = 6,
        MISC_HEGEMONY_MATCH_RSP = 7,
        MISC_HEGEMONY_GET_MATCH_DATA_REQ = 8,
        MISC_HEGEMONY_GET_MATCH_DATA_RSP = 9,
        MISC_HEGEMONY_GET_DATA_REQ = 10,
        MISC_HEGEMONY_GET_DATA_RSP = 11,
        MISC_HEGEMONY_MATCH_MATCH_PREPARE_LOCK = 12,
        /// <summary>
        /// Uses the _RES suffix rather than _RSP, and sits one above the lock message at 12.
        /// </summary>
        MISC_HEGEMONY_MATCH_MATCH_PREPARE_LOCK_RES = 13,
        MISC_HEGEMONY_CANCEL_MATCH = 14,
        MISC_HEGEMONY_COMFIRM_MATCH = 15,
        MISC_HEGEMONY_DATA_UPDATE = 16,
        MISC_HEGEMONY_ENTER_SCENE = 17,
        MISC_HEGEMONY_SCENE_OVER = 18,
        MISC_HEGEMONY_RET_CODE = 19,
        MISC_HEGEMONY_DATA_SYNC = 20,
        MISC_HEGEMONY_CHANGE_POINT = 21,
        MISC_HEGEMONY_CHANGE_PROTECT_TIME = 22,
        MISC_HEGEMONY_ENTER_SCENE_SUCCESS = 23
    }
}
