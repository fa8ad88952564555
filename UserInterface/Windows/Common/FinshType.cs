/*
 * Three values numbered from 0: NORMAL, IMMI and CUR.
 */
namespace UserInterface.Windows.Common
{
	public enum FinshType
	{
		NORMAL = 0,
		IMMI,
		CUR
	}
}
