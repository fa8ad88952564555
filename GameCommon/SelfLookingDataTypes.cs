/*
 * Twenty-eight field update codes numbered 0 to 27 without gaps. Values 0 to 19 cover level,
 * experience, training points, currencies, refresh and restore times, and charge state. Values 20
 * to 27 cover combat stats and maximums.
 */
namespace GameCommon
{
    public enum SelfLookingDataTypes
    {
        LEVEL_UPDATE = 0,
        EXP_UPDATE = 1,
        VIP_LEVEL_UPDATE = 2,
        VIP_EXP_UPDATE = 3,
        ATK_TRAIN_POINT_UPDATE = 4,
        DEF_TRAIN_POINT_UPDATE = 5,
        HP_TRAIN_POINT_UPDATE = 6,
        TALENT_POINT_UPDATE = 7,
        GOLD_UPDATE = 8,
        SILVER_UPDATE = 9,
        ENERGY_UPDATE = 10,
        POWER_UPDATE = 11,
        SOUL_UPDATE = 12,
        WAKAN_UPDATE = 13,
        REFRESH_TIMES_DPDATE = 14,
        SILVER_UPDATE_TIME = 15,
        ENERGY_UPDATE_TIME_RESTORE = 16,
        POWER_UPDATE_TIME_RESTORE = 17,
        DAILY_CHARGE = 18,
        FIRST_REFRESH_STATUS = 19,
        ATK_UPDATE = 20,
        DEF_UPDATE = 21,
        HP_UPDATE = 22,
        HIT_UPDATE = 23,
        CRT_UPDATE = 24,
        MAX_HP_UPDATE = 25,
        MAX_POWER_UPDATE = 26,
        MAX_ENERGY_UPDATE = 27
    }
}
