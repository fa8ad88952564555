/*
 * Sixty-three miscellaneous message identifiers numbered 0 to 62 without gaps. They cover creature
 * and player info, data-change updates, broadcasts, rank, shop and recharge, chat, notices, email
 * and CDKEY gift exchange. Where a request has a response, the response usually sits one above it,
 * as with 0 and 1. Every value is written out, so a new member needs an unused number, and
 * renumbering changes what existing numeric values map to.
 */
namespace GameCommon
{
    public enum MiscMsgIDs
    {
        MISC_GET_CREATURE_BASE_INFO_REQ = 0,
        MISC_GET_CREATURE_BASE_INFO_RSP = 1,
        MISC_GET_CREATURE_INFO_REQ = 2,
        MISC_GET_CREATURE_INFO_RSP = 3,
        MISC_GET_PLAYER_INFO_REQ = 4,
        MISC_GET_PLAYER_INFO_RSP = 5,
        MISC_UPDATE_CREATURE_BASE_INFO = 6,
        MISC_UPDATE_PLAYER_INFO = 7,
        MISC_SAVE_INTRO_DATA = 8,
        MISC_UPDATE_CREATURE_LOOKING_DATA = 9,
        MISC_UPDATE_PLAYER_LOOKING_DATA = 10,
        MISC_UPDATE_PLAYER_SELF_LOOKING_DATA = 11,
        MISC_UPDATE_PLAYER_SELF_LOOKING_ALL_DATA = 12,
        MISC_UPDATE_PLAYER_DAMAGE_DATA = 13,
        MISC_UPDATE_SCENE_DYN_BLOCK_STATE = 14,
        MISC_BAG_DATA_CHANGE = 15,
        MISC_EQUIP_DATA_CHANGE = 16,
        MISC_SERVANT_DATA_CHANGE = 17,
        MISC_LEARNED_SKILL_CHANGE = 18,
        MISC_ACTIVITY_DATA_CHANGE = 19,
        MISC_AUTO_MISSIOM_UPDATE = 20,
        MISC_CREATURE_ADH_CHANGE = 21,
        MISC_SERVANT_MAP_UPDATES = 22,
        /// <summary>
        /// EMPLOY and SEEK_HERO have only _RSP members here, with no _REQ member in this enum.
        /// </summary>
        MISC_SERVANT_EMPLOY_RSP = 23,
        MISC_SERVANT_SEEK_HERO_RSP = 24,
        MISC_TALENT_UPDATES = 25,
        MISC_BROADCAST_DIRTY_UPDATES = 26,
        MISC_BROADCAST_MESSAGE = 27,
        MISC_RANK_LIST_RSP = 28,
        MISC_RANK_SERVANT_PLAYERID_REQ = 29,
        MISC_RANK_SERVANT_IDS_REQ = 30,
        /// <summary>
        /// Follows two different requests, 29 and 30, rather than sitting one above a single
        /// request.
        /// </summary>
        MISC_RANK_SERVANT_RSP = 31,
        MISC_TALENT_LEVEL_UP = 32,
        MISC_SEND_SHOP_INFO = 33,
        MISC_PURCHASE_TRACK_CHANGE = 34,
        MISC_SEND_COMMODITY_INFO = 35,
        MISC_SEND_DOUBLE_SPLIT_INFO = 36,
        MISC_RECHARGE_DATA_UPDATE = 37,
        MISC_CHAT_WORLDMSG_REQ = 38,
        /// <summary>
        /// Chat uses the _RES suffix instead of _RSP.
        /// </summary>
        MISC_CHAT_WORLDMSG_RES = 39,
        MISC_CHAT_BCWORLDMSG = 40,
        MISC_BROADCAST_CHATMESSAGE = 41,
        MISC_NOTICE_REQUEST = 42,
        MISC_NOTICE_GET_DATA = 43,
        MISC_BROADCAST_CONST_SYSTEM_TIPS = 44,
        MISC_NOTICE_ADD_REQ = 45,
        MISC_NOTICE_ADD_RSP = 46,
        MISC_NOTICE_DEL_REQ = 47,
        MISC_SEND_NOTICE_LIST = 48,
        /// <summary>
        /// Comes after SEND_NOTICE_LIST at 48, so here the request has the higher number.
        /// </summary>
        MISC_NOTICE_LIST_REQ = 49,
        MISC_GET_PLAYER_FIGHT_SERVANT_INFO_REQ = 50,
        MISC_GET_PLAYER_FIGHT_SERVANT_INFO_RSP = 51,
        MISC_INFORM_RECEIVE_EMAIL = 52,
        MISC_SEND_EMAIL_RESULT = 53,
        MISC_RECEIVE_EMAIL_LIST = 54,
        MISC_ADD_OR_UPDATE_EMAIL_INFO = 55,
        MISC_GET_EMAIL_BODY_INFO = 56,
        MISC_GET_EMAIL_ATTACHMENT_RESULT = 57,
        MISC_DELETE_READED_EMAIL_RESULT = 58,
        /// <summary>
        /// CDKEY exchange takes three consecutive values, 59 to 61: the bare name, then _RSP, then
        /// _RESULT.
        /// </summary>
        MISC_CDKEY_GIFT_EXCHANGE = 59,
        MISC_CDKEY_GIFT_EXCHANGE_RSP = 60,
        MISC_CDKEY_GIFT_EXCHANGE_RESULT = 61,
        MISC_PLAYER_UPDATE_DAILY = 62
    }
}
