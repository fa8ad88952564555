/*
 * Two practice states: NONE as the zero default and NORMAL as 1.
 */
namespace GameCommon
{
    public enum PracticeStatus
    {
        NONE = 0,
        NORMAL = 1
    }
}
