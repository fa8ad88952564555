/*
 * Fourteen log message identifiers numbered 0 to 13, mostly one per logged subject, with the GM
 * command request and response next to each other at 7 and 8.
 */
namespace GameCommon
{
    public enum LogMsgIDs
    {
        LOG_ACCOUNT_LOG = 0,
        LOG_PLAYER_LOG = 1,
        LOG_ITEM_LOG = 2,
        LOG_SERVANT_LOG = 3,
        LOG_CHARGE_LOG = 4,
        LOG_MONEY_LOG = 5,
        LOG_REG_SERVER = 6,
        LOG_GM_COMMANDS_REQUEST = 7,
        LOG_GM_COMMANDS_RESPONE = 8,
        LOG_FIRST_PASS_MISSION = 9,
        LOG_SERVER_LOG = 10,
        LOG_ONLINE_LOG = 11,
        LOG_GM_EMAIL_SEND_RESULT = 12,
        LOG_PLAYER_ACTIVE_SUCCESS = 13
    }
}
