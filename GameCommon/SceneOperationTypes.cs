/*
 * Nineteen in-scene operations numbered 0 to 18 in groups: movement 0 to 2, a summon at 3, skill 4
 * to 8, buff 9 to 13 and bullet 14 to 18.
 */
namespace GameCommon
{
    public enum SceneOperationTypes
    {
        MOVE = 0,
        MOVE_FORWARD = 1,
        CANCEL_MOVE = 2,
        SUMMON_ASSIST_SERVANT = 3,
        SKILL_START = 4,
        SKILL_STAGE = 5,
        SKILL_HIT = 6,
        SKILL_CANCEL = 7,
        SKILL_OVER = 8,
        BUFF_ATTACHE = 9,
        BUFF_PASSIVE = 10,
        BUFF_INTERRUPT = 11,
        BUFF_PERIOD = 12,
        BUFF_DETACHE = 13,
        BULLET_FLY = 14,
        BULLET_STANDBY = 15,
        BULLET_BOMB = 16,
        BULLET_DESTORY = 17,
        BULLET_HIT = 18
    }
}
