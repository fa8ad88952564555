/*
 * Twenty-one game functions numbered 0 to 20, from ANCHOR to GOBLIN_BATTLE, followed by a MAX
 * member.
 */
namespace GameCommon
{
    public enum GameFunctionTypes
    {
        ANCHOR = 0,
        ENHANCE = 1,
        TRAIN = 2,
        SKILL_UPGRADE = 3,
        RECRUIT = 4,
        CORNUCOPIA = 5,
        DEFEND = 6,
        DAILY = 7,
        SERVANT_UPGRADE = 8,
        BATTLE_FIELD = 9,
        CONSIGNATION = 10,
        ROB = 11,
        EQUIP_INTEGRATION = 12,
        EQUIP_STARUPGRADE = 13,
        SERVANT_STARUPGRADE = 14,
        SERVANT_TRANSMISSION = 15,
        DRAGON_TOWER = 16,
        HEGEMONY = 17,
        SECRET_COMMODITY = 18,
        OFFLINE_PVP = 19,
        GOBLIN_BATTLE = 20,
        /// <summary>
        /// MAX equals the count of real members, 21, so it can size a table indexed by these values
        /// or end a loop that stops before it.
        /// </summary>
        MAX = 21
    }
}
