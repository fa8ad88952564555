/*
 * Holds one script message identifier, SCRIPT_SERVER_REMOTE_CALL, with the value 0.
 */
namespace GameCommon
{
    public enum ScriptMsgIDs
    {
        SCRIPT_SERVER_REMOTE_CALL = 0
    }
}
