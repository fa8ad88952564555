/*
 * Three protection modes numbered 0 to 2; PKPT_NONE is the zero default.
 */
namespace GameCommon
{
    public enum PkProtectTypes
    {
        PKPT_NONE = 0,
        PKPT_CAMP = 1,
        PKPT_TEAM = 2
    }
}
