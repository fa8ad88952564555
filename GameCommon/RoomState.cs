/*
 * Three room states numbered 0 to 2; ROOM_STATE_STANDBY is the zero default.
 */
namespace GameCommon
{
    public enum RoomState
    {
        ROOM_STATE_STANDBY = 0,
        ROOM_STATE_CREATTING = 1,
        ROOM_STATE_GAMEING = 2
    }
}
