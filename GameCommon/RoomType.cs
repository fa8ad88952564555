/*
 * Five room kinds numbered 1 to 5, so the default value 0 has no name.
 */
namespace GameCommon
{
    public enum RoomType
    {
        ROOM_NORMAL = 1,
        ROOM_ACTIVITY = 2,
        ROOM_PVP = 3,
        ROOM_HEGEMONY = 4,
        ROOM_OFFLINE_PVP = 5
    }
}
