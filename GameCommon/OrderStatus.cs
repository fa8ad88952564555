/*
 * Four order states; UNCORRECT is -1, so the zero default is OPEN.
 */
namespace GameCommon
{
    public enum OrderStatus
    {
        UNCORRECT = -1,
        OPEN = 0,
        BACK = 1,
        DONE = 2
    }
}
