/*
 * Five respawn recovery levels numbered 0 to 4; RESPAWN_REMOVE is zero.
 */
namespace GameCommon
{
    public enum RespawnRecoveryTypes
    {
        RESPAWN_REMOVE = 0,
        RESPAWN_NONE = 1,
        RESPAWN_MIN = 2,
        RESPAWN_HALF = 3,
        RESPAWN_FULL = 4
    }
}
