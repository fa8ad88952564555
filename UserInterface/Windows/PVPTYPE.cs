/*
 * IDLE 0, then GOLD1, GOLD2, SLIDER1 and SLIDER2 numbered 1 to 4.
 */
namespace UserInterface.Windows
{
	public enum PVPTYPE
	{
		IDLE = 0,		
		GOLD1,
		GOLD2,
		SLIDER1,
		SLIDER2
	}
}
