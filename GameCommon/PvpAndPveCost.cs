/*
 * Two costs, Energy 0 and Power 1, in the same order as RecoveryEnum.
 */
namespace GameCommon
{
    public enum PvpAndPveCost
    {
        Energy = 0,
        Power = 1
    }
}
