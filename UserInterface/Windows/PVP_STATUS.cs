/*
 * Three states numbered 0 to 2: IDLE, WAITING, BATTLE.
 */
namespace UserInterface.Windows
{
	public enum PVP_STATUS
	{
		IDLE = 0,
		WAITING,
		BATTLE
	}
}
