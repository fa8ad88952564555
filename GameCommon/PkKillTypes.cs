/*
 * Four kill target kinds numbered 0 to 3: player, monster, function NPC and trap.
 */
namespace GameCommon
{
    public enum PkKillTypes
    {
        KILL_PLAYER = 0,
        KILL_MONSTER = 1,
        KILL_FUNCTION_NPC = 2,
        KILL_TRAP = 3
    }
}
