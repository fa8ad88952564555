/*
 * Fourteen identifiers numbered 0 to 13; friend invites, kicks and relation lists use _REQ/_RSP
 * pairs, while the _NTF members stand alone.
 */
namespace GameCommon
{
    public enum RelationMsgIDs
    {
        FRIEND_INVITE_REQ = 0,
        FRIEND_INVITE_RSP = 1,
        FRIEND_INVITE_FORWARD_REQ = 2,
        FRIEND_INVITE_FORWARD_RSP = 3,
        FRIEND_INVITE_OPER_REQ = 4,
        FRIEND_INVITE_OPER_RSP = 5,
        FRIEND_INVITE_NTF = 6,
        FRIEND_KICK_REQ = 7,
        FRIEND_KICK_RSP = 8,
        FRIEND_KICK_NTF = 9,
        RELATION_LIST_REQ = 10,
        RELATION_LIST_RSP = 11,
        RELATION_LOGIN_NTF = 12,
        RELATION_LOGOUT_NTF = 13
    }
}
