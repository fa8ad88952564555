/*
 * Turns a block's open and close touches into enabling or disabling one target object. openEnable
 * sets which touch turns it on, and the other touch does the reverse.
 */
using UnityEngine;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/SwitcherBlock")]
    public class SwitcherBlock : BlockBehaviour
    {
        public GameObject target = null;
        public bool openEnable = false;
        /// <summary>
        /// If use resourceLoader or normal spawner, effect will reset automatically, 
        /// if use poolEffectSpawner or poolLinearEffectSpawner,
        /// then set resetEffect to true.
        /// </summary>
        public bool resetEffect = false;

        protected override void Awake()
        {
            base.Awake();
            // On wake, pooled-effect receivers in the target get a delegate that deactivates them,
            // so they are not handed to the effect pool.
            OnTargetReady(new GameObject[] { target });
        }

        public override void TouchOpen(BlockObject block)
        {
            ActiveTarget(openEnable);
        }

        public override void TouchClose(BlockObject block)
        {
            ActiveTarget(!openEnable);
        }

        void ActiveTarget(bool isActive)
        {
            // Nothing happens, and no message is sent, when there is no target or it is already in
            // the requested state.
            if (target == null || target.activeSelf == isActive)
                return;

            // OnPoolCollect goes out while the target is still active, and OnPoolGenerate only
            // after it has been activated, matching the order the effect pool uses.
            if (resetEffect && !isActive)
                target.BroadcastMessage("OnPoolCollect", SendMessageOptions.DontRequireReceiver);

            target.SetActive(isActive);

            if (resetEffect && isActive)
                target.BroadcastMessage("OnPoolGenerate", -1, SendMessageOptions.DontRequireReceiver);
        }

        private void OnTargetReady(GameObject[] targets)
        {
            for (int i = 0; i < targets.Length; ++i)
            {
                GameObject target = targets[i];
                if (target == null)
                    continue;

                EffectPoolManager.BroadcasBuildByDisabled(target);
            }
        }
    }
}
