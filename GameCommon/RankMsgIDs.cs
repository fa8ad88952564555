/*
 * Two rank sync identifiers: level data at 0 and wealth data at 1.
 */
namespace GameCommon
{
    public enum RankMsgIDs
    {
        RANK_SYNC_REG_PERSONAL_LEVEL_RANK_DATAS = 0,
        RANK_SYNC_REG_PERSONAL_WEALTH_RANK_DATAS = 1
    }
}
