/*
 * Three button placements: Center 0, Top 1, Bottom 2.
 */
namespace UserInterface.Windows
{
	public enum FlyTipsButtonPos
	{
		Center,
		Top,
		Bottom
	}
}
