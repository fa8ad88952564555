/*
 * Two one-time operation records numbered 0 and 1; MAX, at 2, equals their count.
 */
namespace GameCommon
{
    public enum GameOperationRecordTypes
    {
        PASS_FIRST_MISSION = 0,
        FIRST_FINISH_INIT_SCENE = 1,
        MAX = 2
    }
}
