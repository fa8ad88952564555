/*
 * Two online log kinds: REAL_COUNT_LOG 0 and TOP_COUNT_LOG 1.
 */
namespace GameCommon
{
    public enum OnlineLogType
    {
        REAL_COUNT_LOG = 0,
        TOP_COUNT_LOG = 1
    }
}
