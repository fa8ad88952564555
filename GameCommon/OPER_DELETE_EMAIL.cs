/*
 * Three email clearing modes numbered 0 to 2; DEFAULT_CLEAR_READED_EMAILS is zero.
 */
namespace GameCommon
{
    public enum OPER_DELETE_EMAIL
    {
        DEFAULT_CLEAR_READED_EMAILS = 0,
        GET_ALL_ATTACHMENT_CLEAR_EMAILS = 1,
        SKIP_ATTACHMENT_CLEAR_EMAILS = 2
    }
}
