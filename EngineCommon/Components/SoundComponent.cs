/*
 * Adds no behaviour of its own: Start only calls the base Start and Update has an empty body.
 */
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UnityEngine;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/SoundComponent")]
    public sealed class SoundComponent : ComponentBase
    {
        protected override void Start()
        {
            base.Start();
        }

        private void Update()
        {
        }
    }
}
