/*
 * Three target filters numbered 0 to 2; TARGET_BOTH is the zero default.
 */
namespace GameCommon
{
    public enum SkillTargetType
    {
        TARGET_BOTH = 0,
        TARGET_ENEMY = 1,
        TARGET_FRIEND = 2
    }
}
