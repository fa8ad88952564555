/*
 * Three respawn positions numbered 0 to 2; RESPAWN_CURR_POS is the zero default.
 */
namespace GameCommon
{
    public enum RespawnTypes
    {
        RESPAWN_CURR_POS = 0,
        RESPAWN_CAMP_POS = 1,
        RESPAWN_RAND_POS = 2
    }
}
