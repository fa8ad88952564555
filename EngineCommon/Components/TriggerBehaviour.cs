using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// What a trigger area does when something touches it; TriggerObject on the same GameObject
    /// calls every TriggerBehaviour after its filter passes.
    /// </summary>
    [HideInInspector]
    public abstract class TriggerBehaviour : ComponentBase
    {
        protected override void Awake()
        {
            base.Awake();
            if (GetComponent<TriggerObject>() == null)
            {
                CoreSystem.Assistant.DebugHelper.LogWarning("TriggerBehaviour must be depends on TriggerObject");
            }
        }

        public abstract void TouchEnter(GameObject target);
        public abstract void TouchStay(GameObject target);
        public abstract void TouchExit(GameObject target);
    }
}
