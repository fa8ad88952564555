/*
 * Five recruit levels, each one below the digit in its name, so RECRUIT_LEVEL1_RATE is 0.
 */
namespace GameCommon
{
    public enum ServantRecruitLevel
    {
        RECRUIT_LEVEL1_RATE = 0,
        RECRUIT_LEVEL2_RATE = 1,
        RECRUIT_LEVEL3_RATE = 2,
        RECRUIT_LEVEL4_RATE = 3,
        RECRUIT_LEVEL5_RATE = 4
    }
}
