/*
 * Three skill kinds: NORMAL 0, POWER_STORE 1 and ULT 2.
 */
namespace GameCommon
{
    public enum SkillTypes
    {
        NORMAL = 0,
        POWER_STORE = 1,
        ULT = 2
    }
}
