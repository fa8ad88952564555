/*
 * Ten skill operations numbered 0 to 9, with MAX at 10; the first three line up with
 * SkillNextTypes by number.
 */
namespace GameCommon
{
    public enum SkillOpTypes
    {
        DEFAULT = 0,
        CLICK = 1,
        DBL_CLICK = 2,
        TRAIL = 3,
        STATIONARY = 4,
        ULT_SKILL = 5,
        TWO_FINGER_TRAIL = 6,
        ASSIST_SKILL = 7,
        SWITCH_SKILL = 8,
        PASSIVE_SKILL = 9,
        MAX = 10
    }
}
