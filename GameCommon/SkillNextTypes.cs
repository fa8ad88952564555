/*
 * Three next-step triggers numbered 0 to 2, plus NEXT_MAX at 3, which equals their count.
 */
namespace GameCommon
{
    public enum SkillNextTypes
    {
        NEXT_DEFAULT = 0,
        NEXT_CLICK = 1,
        NEXT_DBL_CLICK = 2,
        NEXT_MAX = 3
    }
}
