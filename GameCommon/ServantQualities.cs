/*
 * Six quality tiers, Q0 to Q5, each equal to its digit.
 */
namespace GameCommon
{
    public enum ServantQualities
    {
        Q0 = 0,
        Q1 = 1,
        Q2 = 2,
        Q3 = 3,
        Q4 = 4,
        Q5 = 5
    }
}
