/*
 * Animer subclass for rotation whose update and completion hooks have empty bodies, so playing it
 * only raises the base events.
 */
using UnityEngine;

namespace EngineCommon.Atomic
{
	public class Rotater : Animer
	{
		#region Variables
		#endregion


		#region Functions
		public Rotater()
		{
		}


		public Rotater(Vector3 axis, float angle, float speed)
		{
		}


		protected override void DoUpdate()
		{
		}


		protected override void DoCompleted()
		{
		}
		#endregion
	}
}
