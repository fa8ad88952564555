/*
 * Four stages numbered -3 to 0; GAME_ON_GAMING is the zero default and the other three are
 * negative.
 */
namespace GameCommon
{
    public enum PlayerGameStage
    {
        GAME_ON_PRECREATED = -3,
        GAME_ON_CREATED = -2,
        GAME_ON_INTROED = -1,
        GAME_ON_GAMING = 0
    }
}
