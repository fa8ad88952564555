/*
 * Two display modes; the zero default is NoticeShow_Enter, not NoticeShow_None, which is 1.
 */
namespace GameCommon
{
    public enum NoticeShowTypes
    {
        NoticeShow_Enter = 0,
        NoticeShow_None = 1
    }
}
