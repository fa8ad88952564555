/*
 * Base for block reactions, which a BlockObject drives through TouchOpen and TouchClose. Its wake
 * step only warns when no BlockObject shares the object.
 */
using UnityEngine;

namespace EngineCommon.Components
{
    [HideInInspector]
    public abstract class BlockBehaviour : ComponentBase
    {
        protected override void Awake()
        {
            if (GetComponent<BlockObject>() == null)
            {
                CoreSystem.Assistant.DebugHelper.LogWarning("BlockBehaviour must be depends on BlockObject");
            }
        }

        protected override void Reset()
        {

        }

        public abstract void TouchOpen(BlockObject block);
        public abstract void TouchClose(BlockObject block);
    }
}
