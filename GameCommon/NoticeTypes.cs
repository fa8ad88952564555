/*
 * Two notice kinds: NoticeTypes_Active 0 and NoticeTypes_System 1.
 */
namespace GameCommon
{
    public enum NoticeTypes
    {
        NoticeTypes_Active = 0,
        NoticeTypes_System = 1
    }
}
