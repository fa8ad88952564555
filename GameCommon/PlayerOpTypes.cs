/*
 * Fourteen player operations numbered 0 to 13, from CREATE and REMOVE through scene entries,
 * level, chat, task and activity actions to COMPLETE_INTRO.
 */
namespace GameCommon
{
    public enum PlayerOpTypes
    {
        CREATE = 0,
        REMOVE = 1,
        ENTER_SAFE_SCENE = 2,
        ENTER_MISSION = 3,
        ENTER_ACTIVITY = 4,
        ENTER_PVP = 5,
        LEVEL_UP = 6,
        BAN_CHAT = 7,
        OBTAIN_TASK = 8,
        DELIVER_TASK = 9,
        ACTIVITY_STATUS_CHANGE = 10,
        SELECT_ACTIVITY_REWARD = 11,
        ENTER_HEGEMONY = 12,
        COMPLETE_INTRO = 13
    }
}
