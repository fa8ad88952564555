/// <summary>
/// System mail is zero, the default for an unset type.
/// </summary>
public enum EMAIL_TYPE
{
    SYSTEM_EMAIL_TYPE,  // 系统邮件
    PERSON_EMAIL_TYPE,  // 个人邮件
};
