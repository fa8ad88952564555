/*
 * Two ways a hegemony scene ends: OVER as 0 and GIVEUP as 1.
 */
namespace GameCommon
{
    public enum HegemonySceneOverStatus
    {
        OVER = 0,
        GIVEUP = 1
    }
}
