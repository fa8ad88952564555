/*
 * Four respawn kinds numbered 0 to 3; this RESPAWN_REMOVE is a separate member from the same name
 * in RespawnRecoveryTypes.
 */
namespace GameCommon
{
    public enum RespawnType
    {
        RESPAWN_REMOVE = 0,
        RESPAWN_POINT = 1,
        RESPAWN_CURRENT_POINT_HALF = 2,
        RESPAWN_CURRENT_POINT_FULL = 3
    }
}
