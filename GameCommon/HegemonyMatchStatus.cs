/*
 * Four hegemony match states numbered 0 to 3, with NONE as the zero default.
 */
namespace GameCommon
{
    public enum HegemonyMatchStatus
    {
        NONE = 0,
        APPLYFORMATCH = 1,
        MATCHED = 2,
        CONFIRMED = 3
    }
}
