/*
 * Twenty direction codes numbered 0 to 19; apart from DIR_GG and DIR_AA, each code has a partner
 * whose two letters are reversed.
 */
namespace GameCommon
{
    public enum MsgDir
    {
        DIR_GG = 0,
        DIR_CG = 1,
        DIR_GC = 2,
        DIR_GS = 3,
        DIR_SG = 4,
        DIR_GD = 5,
        DIR_DG = 6,
        DIR_SD = 7,
        DIR_DS = 8,
        DIR_GW = 9,
        DIR_WG = 10,
        DIR_SW = 11,
        DIR_WS = 12,
        DIR_WD = 13,
        DIR_DW = 14,
        DIR_GA = 15,
        DIR_AG = 16,
        DIR_CA = 17,
        DIR_AC = 18,
        DIR_AA = 19
    }
}
