/*
 * Two hegemony states, INIT as the zero default and DONE as 1.
 */
namespace GameCommon
{
    public enum HegemonyStatus
    {
        INIT = 0,
        DONE = 1
    }
}
