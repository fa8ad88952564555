/*
 * Three hegemony level expense resources: WOOD 0, SILVER 1, GOLD 2.
 */
namespace GameCommon
{
    public enum HegemonyLevelExpendType
    {
        WOOD = 0,
        SILVER = 1,
        GOLD = 2
    }
}
