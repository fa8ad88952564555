/*
 * NONE 0, then four press kinds numbered 1 to 4.
 */
namespace UserInterface.Windows
{
	public enum PVP_PRESS_TYPE
	{
		NONE = 0,
		PRESS_GOLD1,
		PRESS_GOLD2,
		PRESS_SILDER1,
		PRESS_SILDER2
	}
}
