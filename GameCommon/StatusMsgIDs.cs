/*
 * Holds one status message, STATUS_CREATURE_DIE, with the value 0.
 */
namespace GameCommon
{
    public enum StatusMsgIDs
    {
        STATUS_CREATURE_DIE = 0
    }
}
