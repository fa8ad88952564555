/*
 * Three logout reasons numbered 0 to 2; NORMAL is the zero default.
 */
namespace GameCommon
{
    public enum LogOutReasons
    {
        NORMAL = 0,
        DISCONNECT = 1,
        LOGIN_ON_OTHER_PLACE = 2
    }
}
