/*
 * Sparse rank values: RANK_INIT and RANK_DRAGONTOWER share 0, and the others are 8, 20, and 24 to
 * 26.
 */
namespace GameCommon
{
    public enum RankTypes
    {
        RANK_INIT = 0,
        RANK_DRAGONTOWER = 0,
        RANK_PVP = 8,
        RANK_HEGEMONY = 20,
        RANK_FIGHTING = 24,
        RANK_LEVEL = 25,
        RANK_ARENA = 26
    }
}
