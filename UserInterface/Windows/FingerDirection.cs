/*
 * Serializable direction values numbered 0 to 4, with NONE last.
 */
using System;

namespace UserInterface.Windows
{
	/// <summary>
	/// 手势方向.
	/// </summary>
	[Serializable]
	public enum FingerDirection
	{ 
		LEFT,
		BOTTOM,
		RIGHT,
		TOP,
		NONE
	};
}
