/*
 * Three match states numbered 0 to 2: before, in progress, after.
 */
namespace UserInterface.Windows.Common 
{
	public enum DEPART_STATUS
	{
		MATCH_BEFORE = 0,
		MATCH_PROCESS,
		MATCH_AFTER
	}
}
