/*
 * Two recovery kinds: RecoveryEnergy 0 and RecoveryPower 1.
 */
namespace GameCommon
{
    public enum RecoveryEnum
    {
        RecoveryEnergy = 0,
        RecoveryPower = 1
    }
}
