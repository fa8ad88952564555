/*
 * Three recruit types, each one below its digit, so RECRUIT_TYPE1 is 0.
 */
namespace GameCommon
{
    public enum ServantRecruitType
    {
        RECRUIT_TYPE1 = 0,
        RECRUIT_TYPE2 = 1,
        RECRUIT_TYPE3 = 2
    }
}
