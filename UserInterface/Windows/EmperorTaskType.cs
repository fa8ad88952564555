/*
 * Four task states numbered 0 to 3, starting with RECIVED.
 */
namespace UserInterface.Windows
{
	public enum EmperorTaskType
	{
		RECIVED = 0,
		UNOPEN,
		MOVETARGET,
		COMPLETED,
	}
}
