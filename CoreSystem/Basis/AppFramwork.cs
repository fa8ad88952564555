/*
 * Each frame, runs the base application update, then input, then the atom manager's pass over
 * registered atoms.
 */
using CoreSystem.App;
using EngineCommon.Basis;
using EngineCommon.Atomic;

namespace CoreSystem.Basis
{
    public class AppFramwork : AppInstance
    {
        public override void Update()
        {
            base.Update();

			InputManager.Instance.Update();
			AtomManager.Instance.Update();
        }
    }
}
