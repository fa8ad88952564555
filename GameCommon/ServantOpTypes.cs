/*
 * Ten servant operations numbered 0 to 9; GENERATE_SELECT_FIRST_SERVANT comes last at 9 rather
 * than next to SERVANT_GENERATE at 0.
 */
namespace GameCommon
{
    public enum ServantOpTypes
    {
        SERVANT_GENERATE = 0,
        SERVANT_DESTORY = 1,
        SERVANT_COVENANT_COUNT_CHANGE = 2,
        SERVANT_LEVEL_UP = 3,
        SERVANT_TRAIN = 4,
        SERVANT_TRAIN_RESET = 5,
        SERVANT_UPSTAR = 6,
        SERVANT_UPGRADE = 7,
        SERVANT_TRANSPOWER = 8,
        GENERATE_SELECT_FIRST_SERVANT = 9
    }
}
