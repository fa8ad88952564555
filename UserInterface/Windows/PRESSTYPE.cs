/*
 * Eight values 0 to 7: four ENTER kinds, then the matching LEAVE kinds.
 */
namespace UserInterface.Windows
{
	public enum PRESSTYPE
	{
		ENTER_GOLD1 = 0,
		ENTER_GOLD2,
		ENTER_SLIDER1,
		ENTER_SLIDER2,
		LEAVE_GOLD1,
		LEAVE_GOLD2,
		LEAVE_SLIDER1,
		LEAVE_SLIDER2,
		
	}
}
