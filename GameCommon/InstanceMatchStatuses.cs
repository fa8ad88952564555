/*
 * Five instance match states numbered 0 to 4; MATCH_PREPARE is the zero default.
 */
namespace GameCommon
{
    public enum InstanceMatchStatuses
    {
        MATCH_PREPARE = 0,
        MATCH_CANCEL = 1,
        MATCH_WAITING = 2,
        MATCH_SUCCESS = 3,
        MATCH_CONFIRM = 4
    }
}
