/*
 * Four servant states numbered 0 to 3; SERVANT_NONE is the zero default.
 */
namespace GameCommon
{
    public enum ServantSLGStatus
    {
        SERVANT_NONE = 0,
        SERVANT_PRACTICE = 1,
        SERVANT_RESIDENCE = 2,
        SERVANT_DEFEND = 3
    }
}
