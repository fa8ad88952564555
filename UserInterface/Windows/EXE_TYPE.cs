/*
 * Two values, NORMAL then SWITCH, numbered 0 and 1 by default.
 */
namespace UserInterface.Windows
{
	public enum EXE_TYPE
	{
		NORMAL,
		SWITCH
	}
}
