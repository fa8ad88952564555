/*
 * Two server messages: SERVER_VALIDATE 0 and SERVER_STATUS 1.
 */
namespace GameCommon
{
    public enum ServerMsgIDs
    {
        SERVER_VALIDATE = 0,
        SERVER_STATUS = 1
    }
}
