/*
 * Two panel kinds: NORMAL 0 and BATTLE 1.
 */
namespace UserInterface.Windows
{
	public enum PANELTYPE
	{
		NORMAL = 0,
		BATTLE
	}
}
