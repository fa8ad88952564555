/*
 * Activates or deactivates a separate target object for each of enter, stay and exit, according to
 * triggerEnable. In Awake, each assigned target is passed to
 * EffectPoolManager.BroadcasBuildByDisabled. With resetEffect set, the target's hierarchy receives
 * OnPoolCollect before being switched off, and OnPoolGenerate with -1 after being switched on.
 */
using UnityEngine;

namespace EngineCommon.Components
{

    [AddComponentMenu("SylaNo/Components/SwitcherTrigger")]
    public class SwitcherTrigger : TriggerBehaviour
    {

        #region Member Variable

        public GameObject enterTarget = null;

        public GameObject stayTarget = null;

        public GameObject exitTarget = null;

        public bool triggerEnable = true;

        public bool resetEffect = false;

        #endregion


        #region Constructor Method

        protected override void Awake()
        {
            base.Awake();
            OnTargetReady(enterTarget, stayTarget, exitTarget);
        }

        #endregion


        #region Logic Member Method

        public override void TouchEnter(GameObject collider)
        {
            ActiveTarget(enterTarget, triggerEnable);
        }

        public override void TouchStay(GameObject collider)
        {
            ActiveTarget(stayTarget, triggerEnable);
        }

        public override void TouchExit(GameObject collider)
        {
            ActiveTarget(exitTarget, triggerEnable);
        }

        private void ActiveTarget(GameObject target, bool isActive)
        {
            // Null targets and targets already in the requested state are skipped, so no messages
            // are sent for a state that does not change.
            if (target == null || target.activeSelf == isActive)
                return;
            // On deactivation, children get OnPoolCollect while still active, as an inactive
            // object receives no message; receivers are optional.
            if (resetEffect && !isActive)
                target.BroadcastMessage("OnPoolCollect", SendMessageOptions.DontRequireReceiver);
            // Every caller passes triggerEnable as isActive, so the state set here matches the one
            // checked above.
            CoreSystem.Assistant.CoreUtility.SetActive(target, triggerEnable);
            if (!resetEffect)
                return;
            if (isActive)
            {
                // Sent only after activation, because an inactive object receives no message.
                target.BroadcastMessage("OnPoolGenerate", -1, SendMessageOptions.DontRequireReceiver);
            }
        }

        private void OnTargetReady(params GameObject[] targets)
        {
            for (int index = 0; index < targets.Length; index++)
            {
                GameObject go = targets[index];
                if (go == null)
                    continue;
                // Targets left unassigned in the inspector are skipped above.
                EffectPoolManager.BroadcasBuildByDisabled(go);
            }
        }

        #endregion

    }

}
