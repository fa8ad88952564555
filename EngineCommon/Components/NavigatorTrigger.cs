/*
 * Changes the walkable area mask of a NavMeshAgent on the touching object when it enters, stays in
 * or leaves the trigger. Each phase has its own operation and mask. ProcessWalkableMask combines
 * them with the agent's current mask by replacing it, OR-ing bits in, or clearing bits. With
 * applyToScene set, the result goes through BlockManager.Set instead of being written to the agent
 * directly.
 */
using UnityEngine;

namespace EngineCommon.Components
{

    [AddComponentMenu("SylaNo/Components/NavigatorTrigger")]
    public class NavigatorTrigger : TriggerBehaviour
    {

        #region Other Member

        public enum OperateMode
        {

            None,

            Set,

            Add,

            Remove

        }

        #endregion


        #region Member Variable

        public OperateMode enterOperate = OperateMode.None;

        public int enterWalkMask = 0;

        public OperateMode stayOperate = OperateMode.None;

        public int stayWalkMask = 0;

        public OperateMode exitOperate = OperateMode.None;

        public int exitWalkMask = 0;


        public bool applyToScene = true;

        #endregion


        #region Logic Member Method

        public override void TouchEnter(GameObject target)
        {
            ProcessWalkableMask(target, enterOperate, enterWalkMask);
        }

        public override void TouchStay(GameObject target)
        {
            ProcessWalkableMask(target, stayOperate, stayWalkMask);
        }

        public override void TouchExit(GameObject target)
        {
            ProcessWalkableMask(target, exitOperate, exitWalkMask);
        }

        protected virtual void ProcessWalkableMask(GameObject go, OperateMode mode, int walkableMask)
        {
            // None skips the phase entirely, so the mask value is ignored.
            if (mode == OperateMode.None)
                return;
            // Objects without a NavMeshAgent on the same GameObject are ignored.
            NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
            if (agent == null)
                return;
            if (applyToScene)
            {
                // Only the Set case leaves this initial value; None never reaches here because of
                // the early return.
                int maskValue = walkableMask;
                switch (mode)
                {
                    case OperateMode.Add:
                        maskValue = agent.walkableMask | walkableMask;
                        break;
                    case OperateMode.Remove:
                        // Example: current mask 0b1011 with walkableMask 0b0010 gives 0b1001,
                        // while Add with the same values would give 0b1011.
                        maskValue = agent.walkableMask & ~walkableMask;
                        break;
                    case OperateMode.Set:
                        maskValue = walkableMask;
                        break;
                }
                // The agent's own mask is not written in this branch; the computed value is
                // converted by BlockManager.Get and handed to BlockManager.Set with the object.
                BlockManager.Set(go, BlockManager.Get(maskValue), true);
            }
            else
            {
                switch (mode)
                {
                    case OperateMode.Add:
                        agent.walkableMask |= walkableMask;
                        break;
                    case OperateMode.Remove:
                        agent.walkableMask &= ~walkableMask;
                        break;
                    case OperateMode.Set:
                        agent.walkableMask = walkableMask;
                        break;
                }
            }
        }

        #endregion

    }

}
