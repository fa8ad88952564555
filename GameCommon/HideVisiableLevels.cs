/*
 * Three visibility scopes numbered 0 to 2, from SELF_ONLY to FRIEND_ONLY.
 */
namespace GameCommon
{
    public enum HideVisiableLevels
    {
        SELF_ONLY = 0,
        TEAM_ONLY = 1,
        FRIEND_ONLY = 2
    }
}
