/*
 * Mission target kinds with explicit values 0 to 4.
 */
namespace UserInterface.Windows
{
   public enum MissionTargetTypeEnum
    {
        KILL_BOSS = 0,  
        KILL_MONSTER = 1,
        KILL_ALL = 2,
        PROTECT_MONSTER = 3,

        DESTROY_BUILDING = 4,
    }
}
