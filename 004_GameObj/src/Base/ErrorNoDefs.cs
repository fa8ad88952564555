/// <summary>
/// 错误码：what a game operation answers; success is 0.
/// </summary>
public enum ErrorNoDefs
{
    SC_OK = 0,
    NO_ERROR = SC_OK,
    SC_GOBJ_SKILL_OP_DISABLE,
    SC_GOBJ_SKILL_NOT_LEARN,
    NOT_READY_OR_USEABLE
}
