/*
 * Four building kinds numbered 1 to 4; BuildStart shares 1 with BaseCamp, and BuildEnd is one past
 * Academy.
 */
namespace GameCommon
{
    public enum HegemonyBuildType
    {
        BuildStart = 1,
        BaseCamp = 1,
        SchoolField = 2,
        Guard = 3,
        Academy = 4,
        BuildEnd = 5
    }
}
