/*
 * Eight states numbered 0 to 7, three plain and five EX_ variants; PK_STATE_MAX at 8 equals their
 * count.
 */
namespace GameCommon
{
    public enum PkStates
    {
        PK_NORMAL = 0,
        PK_ALERT = 1,
        PK_DANGER = 2,
        PK_EX_NORMAL = 3,
        PK_EX_ALERT = 4,
        PK_EX_DANGER = 5,
        PK_EX_PROTECT = 6,
        PK_EX_BLOOD = 7,
        PK_STATE_MAX = 8
    }
}
