/*
 * Three hide levels numbered 0 to 2; NO_HIDE is the zero default.
 */
namespace GameCommon
{
    public enum HideLevels
    {
        NO_HIDE = 0,
        LO_HIDE = 1,
        HI_HIDE = 2
    }
}
