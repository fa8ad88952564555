/*
 * Three modes; ALL is the zero default and NONE is 2, not 0.
 */
namespace GameCommon
{
    public enum SkillThroughType
    {
        ALL = 0,
        BATI_FASTMOVE = 1,
        NONE = 2
    }
}
