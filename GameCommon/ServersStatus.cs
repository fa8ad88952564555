/*
 * Two server states: OPEN as the zero default and MAINTENANCE as 1.
 */
namespace GameCommon
{
    public enum ServersStatus
    {
        OPEN = 0,
        MAINTENANCE = 1
    }
}
