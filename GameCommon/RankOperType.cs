/*
 * Five rank operations numbered 0 to 4; OPERTYPE_STARTUP is the zero default.
 */
namespace GameCommon
{
    public enum RankOperType
    {
        OPERTYPE_STARTUP = 0,
        OPERTYPE_UPDATE = 1,
        OPERTYPE_RESET = 2,
        OPERTYPE_REWARD = 3,
        OPERTYPE_CLEAN = 4
    }
}
