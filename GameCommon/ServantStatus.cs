/*
 * Five servant states numbered 0 to 4; SERVANT_FREE is the zero default.
 */
namespace GameCommon
{
    public enum ServantStatus
    {
        SERVANT_FREE = 0,
        SERVANT_FIGHTTING = 1,
        SERVANT_ASSIST = 2,
        SERVANT_PLATTING = 3,
        SERVANT_DELETE = 4
    }
}
