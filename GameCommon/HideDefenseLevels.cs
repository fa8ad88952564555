/*
 * Three defense levels numbered 0 to 2, lining up with HideLevels by order and number.
 */
namespace GameCommon
{
    public enum HideDefenseLevels
    {
        DEF_NONE = 0,
        DEF_LOHIDE = 1,
        DEF_HIHIDE = 2
    }
}
