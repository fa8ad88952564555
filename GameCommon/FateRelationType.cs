/*
 * Four relation kinds numbered 0 to 3, from HumanBeing to Talent.
 */
namespace GameCommon
{
    public enum FateRelationType
    {
        HumanBeing = 0,
        MatrixMethod = 1,
        Equipment = 2,
        Talent = 3
    }
}
