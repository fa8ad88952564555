/*
 * Five mission kinds numbered 1 to 5, so the default value 0 has no name.
 */
namespace GameCommon
{
    public enum MissionType
    {
        KillSomeOne = 1,
        ProtectSomeOne = 2,
        BeyondTimeLimit = 3,
        InTimeLimit = 4,
        KillMonsterAll = 5
    }
}
