/*
 * Rotater subclass adding only a parameterless constructor.
 */
using UnityEngine;

namespace EngineCommon.Atomic
{
	public class SmoothRotater : Rotater
	{
		public SmoothRotater()
		{
		}
	}
}
