/*
 * Three sale labels numbered 0 to 2; NORMAL is the zero default.
 */
namespace GameCommon
{
    public enum SaleStatus
    {
        NORMAL = 0,
        HOTSALE = 1,
        NEWSALE = 2
    }
}
