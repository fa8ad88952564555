/*
 * Two match modes: MATCH_ONLINE as 0 and MATCH_OFFLINE as 1.
 */
namespace GameCommon
{
    public enum InstanceMatchTypes
    {
        MATCH_ONLINE = 0,
        MATCH_OFFLINE = 1
    }
}
