/// <summary>
/// Two broadcast flags, numbered 0 and 1 in declaration order.
/// </summary>
public enum DirtyBroadCastFlag
{
    EmployLibUpdate = 0,
    ActivityUpdate
};
