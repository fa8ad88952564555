/*
 * Five produced outputs numbered 0 to 4; SILVER is 0 and WOOD is 1, the reverse of
 * HegemonyLevelExpendType.
 */
namespace GameCommon
{
    public enum HegemonyProduceType
    {
        SILVER = 0,
        WOOD = 1,
        TRAINITEM = 2,
        EMPLOYITEM = 3,
        SKILLITEM = 4
    }
}
