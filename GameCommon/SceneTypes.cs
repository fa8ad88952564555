/*
 * Eight scene kinds numbered 0 to 7; their numbers differ from RoomType except for PvP, which is 3
 * in both.
 */
namespace GameCommon
{
    public enum SceneTypes
    {
        SCENE_NORMAL = 0,
        SCENE_SAFE = 1,
        SCENE_MISSION = 2,
        SCENE_PVP = 3,
        SCENE_ACTIVITY = 4,
        SCENE_TRAIN = 5,
        SCENE_HEGEMONY = 6,
        SCENE_OFFLINE_PVP = 7
    }
}
