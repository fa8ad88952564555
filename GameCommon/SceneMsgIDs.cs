/*
 * Sixty-four scene message identifiers numbered 0 to 63 without gaps, grouped by subject. The
 * groups are scene registration, room creation and membership, instance matching and creation,
 * scene entry and change, personal instance operations, and RPC, PvP and mission messages. Every
 * value is written out, so a new member needs an unused number.
 */
namespace GameCommon
{
    public enum SceneMsgIDs
    {
        SCENE_ADD_SCENE = 0,
        SCENE_ADD_SCENE_RSP = 1,
        SCENE_REMOVE_SCENE = 2,
        SCENE_ADD_INSTANCE_RESES_REQ = 3,
        SCENE_REMOVE_INSTANCE_RESES_REQ = 4,
        SCENE_CREATE_ROOM_REQ = 5,
        SCENE_CREATE_ACTIVITY_ROOM_REQ = 6,
        SCENE_CREATE_HEGEMONY_ROOM_REQ = 7,
        /// <summary>
        /// The three room creation requests at 5 to 7 share this one response.
        /// </summary>
        SCENE_CREATE_ROOM_RSP = 8,
        SCENE_ADD_PVP_ROOMS = 9,
        SCENE_ADD_ACTIVITY_ROOMS = 10,
        SCENE_ADD_HEGEMONY_ROOMS = 11,
        SCENE_ADD_OFFLINEPVP_ROOMS = 12,
        SCENE_ADD_ROOMS = 13,
        SCENE_REMOVE_ROOMS = 14,
        SCENE_UPDATE_ROOMS = 15,
        SCENE_PLAYER_ENTER_ROOM_REQ = 16,
        SCENE_PLAYER_ENTER_ROOM_RSP = 17,
        SCENE_SYNC_PLAYER_ENTER_ROOM = 18,
        SCENE_SYNC_PLAYER_LEAVE_ROOM = 19,
        SCENE_PLAYER_LEAVE_ROOM_REQ = 20,
        SCENE_PLAYER_LEAVE_ROOM_RSP = 21,
        SCENE_PLAYER_LEAVE_ROOM_SCENE = 22,
        SCENE_PLAYER_CLOSE_ROOM_REQ = 23,
        SCENE_NOTIFY_ENTER_ROOM_SCENE = 24,
        SCENE_NOTIFY_LEAVE_ROOM_SCENE = 25,
        SCENE_REMOVE_PLAYER_OFFLINE_INFO = 26,
        /// <summary>
        /// Instance matching takes 27 to 31: request, response, then success, cancel and confirm.
        /// </summary>
        SCENE_PLAYER_MATCH_INSTANCE_REQ = 27,
        SCENE_PLAYER_MATCH_INSTANCE_RSP = 28,
        SCENE_PLAYER_MATCH_INSTANCE_SUCCESS = 29,
        SCENE_PLAYER_MATCH_INSTANCE_CANCEL = 30,
        SCENE_PLAYER_MATCH_INSTANCE_CONFIRM = 31,
        SCENE_CREATE_INSTANCE_REQ = 32,
        SCENE_CREATE_INSTANCE_RSP = 33,
        SCENE_CREATE_INSTANCE_SCENE_REQ = 34,
        SCENE_ADD_INSTANCE_ENTRY_REQ = 35,
        SCENE_REMOVE_INSTANCE_REQ = 36,
        SCENE_REMOVE_INSTANCE_ENTRY_REQ = 37,
        SCENE_PLAYER_BACK_TO_ROLE_SELECT_REQ = 38,
        SCENE_PLAYER_BACK_TO_ROLE_SELECT_RSP = 39,
        SCENE_PLAYER_ENTER_SCENE_REQ = 40,
        SCENE_PLAYER_ENTER_SCENE_RSP = 41,
        SCENE_PLAYER_CHANGE_SCENE_REQ = 42,
        SCENE_PLAYER_CHANGE_SCENE_RSP = 43,
        /// <summary>
        /// Its _REQ_COMPLETE suffix keeps it apart from the _REQ at 42 and the _RSP at 43.
        /// </summary>
        SCENE_PLAYER_CHANGE_SCENE_REQ_COMPLETE = 44,
        SCENE_PLAYER_SCENE_INIT_COMPLETE = 45,
        SCENE_EXIT_INSTANCE_REQ = 46,
        /// <summary>
        /// Each personal instance operation takes three consecutive values for _BEGIN, _RSP and
        /// _END: 47 to 49 for create and 50 to 52 for enter.
        /// </summary>
        SCENE_CREATE_PERSONAL_INSTANCE_OP_BEGIN = 47,
        SCENE_CREATE_PERSONAL_INSTANCE_OP_RSP = 48,
        SCENE_CREATE_PERSONAL_INSTANCE_OP_END = 49,
        SCENE_ENTER_PERSONAL_INSTANCE_OP_BEGIN = 50,
        SCENE_ENTER_PERSONAL_INSTANCE_OP_RSP = 51,
        SCENE_ENTER_PERSONAL_INSTANCE_OP_END = 52,
        SCENE_ADD_INSTANCE_SCENE = 53,
        SCENE_OPERATION = 54,
        SCENE_PLAYER_RPC_CALL = 55,
        SCENE_BROADCAST_RPC_CALL = 56,
        SCENE_PVP_OVER = 57,
        SCENE_BROADCAST_PVP_OVER = 58,
        SCENE_MISSION_REWARD = 59,
        SCENE_MISSION_SCORES_REQ = 60,
        SCENE_MISSION_SCORES_RSP = 61,
        SCENE_MISSION_RENEW_SCORE = 62,
        SCENE_SCENESERVER_ON_ENTER_SCENE = 63
    }
}
