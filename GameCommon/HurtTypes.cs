/*
 * Three hurt sources numbered 1 to 3, so the enum's default value 0 has no name.
 */
namespace GameCommon
{
    public enum HurtTypes
    {
        SKILLS = 1,
        BUFF = 2,
        DEAD = 3
    }
}
