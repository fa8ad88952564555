/*
 * Four kinds numbered 1 to 4, so the default value 0 has no name.
 */
namespace GameCommon
{
    public enum PvpTypeEnum
    {
        Gold1 = 1,
        Gold2 = 2,
        Silver1 = 3,
        Silver2 = 4
    }
}
