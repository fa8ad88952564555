/*
 * Two modes; the zero default is Refresh, and NoRefresh is 1.
 */
namespace GameCommon
{
    public enum RefreshType
    {
        Refresh = 0,
        NoRefresh = 1
    }
}
