/*
 * Twenty message categories numbered 0 to 19, followed by TYPE_MAX.
 */
namespace GameCommon
{
    public enum MsgType
    {
        TYPE_VERSION = 0,
        TYPE_LOGIN = 1,
        TYPE_SCRIPT = 2,
        TYPE_SERVER = 3,
        TYPE_MOVE = 4,
        TYPE_CHAT = 5,
        TYPE_SKILL = 6,
        TYPE_STATE = 7,
        TYPE_MISC = 8,
        TYPE_HEGEMONY = 9,
        TYPE_SERVICE = 10,
        TYPE_DATA = 11,
        TYPE_SCENE = 12,
        TYPE_RANK = 13,
        TYPE_RELATION = 14,
        TYPE_UDP_PING = 15,
        TYPE_LOG = 16,
        TYPE_ACCOUNT_SERVER = 17,
        TYPE_PvP = 18,
        TYPE_BUSINESS = 19,
        /// <summary>
        /// Equals the count of categories before it, 20, so a table indexed by category needs that
        /// many slots.
        /// </summary>
        TYPE_MAX = 20
    }
}
