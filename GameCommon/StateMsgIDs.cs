/*
 * Holds one state message, STATE_CHANGE_GAME_STATE, with the value 0.
 */
namespace GameCommon
{
    public enum StateMsgIDs
    {
        STATE_CHANGE_GAME_STATE = 0
    }
}
