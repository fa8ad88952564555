/*
 * Returns the largest component of a 2-, 3- or 4-component vector by nesting Mathf.Max.
 */
using UnityEngine;

namespace EngineCommon.Assistant
{
	public static class MathHelper
	{
		public static float MaxValue( Vector2 v) { return Mathf.Max(v.x, v.y); }
		/// <summary>
		/// y is compared twice. For example, (1,5,2) gives Max(5,5), which is 5.
		/// </summary>
		public static float MaxValue(Vector3 v) { return Mathf.Max(Mathf.Max(v.x, v.y), Mathf.Max(v.y, v.z)); }
		public static float MaxValue(Vector4 v) { return Mathf.Max(Mathf.Max(v.x, v.y), Mathf.Max(v.z, v.w)); }
	}
}
