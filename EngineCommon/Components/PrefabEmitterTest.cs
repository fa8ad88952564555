/*
 * Right-clicking makes the target's PrefabEmitter queue another batch. When one of that emitter's
 * landed particles reports a trigger, the handler logs and returns every particle in the emitter's
 * pool.
 */
using UnityEngine;

using EngineCommon.Components;
using CoreSystem.Basis;

namespace EngineCommon.Components
{
    public class PrefabEmitterTest : MonoBehaviour
    {
        public GameObject target;

        private void Start()
        {
            target.GetComponent<PrefabEmitter>().OnTrigger += delegate(TriggerObject obj, TriggerEventArgs trigEveArgs)
            {
                Debug.Log("ONTrigger!!!");
                obj.GetComponent<PrefabParticle>().Emitter.DestroyAllParticles();
            };
        }

        private void Update()
        {
            if (Input.GetMouseButtonDown(1))
            {
                target.GetComponent<PrefabEmitter>().Emit();
            }
        }
    }
}
