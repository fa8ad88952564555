/*
 * Five recharge extra data slots numbered 0 to 4, from ADDDAY to FIXEDREWARD.
 */
namespace GameCommon
{
    public enum RechargeExtraData
    {
        ADDDAY = 0,
        RECEIVECOUNT = 1,
        LIMITTIME = 2,
        LIMITREWARD = 3,
        FIXEDREWARD = 4
    }
}
