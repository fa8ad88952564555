/*
 * Swaps one asset-loaded child under a fixed parent on each touch. Open loads the open path and
 * close loads the close path. The previously attached child is destroyed first, and the new one is
 * attached when its asynchronous load calls back.
 */
using UnityEngine;
using CoreSystem.Asset;
using EngineCommon.Assistant;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/AssetLoadBlock")]
    public class AssetLoadBlock : BlockBehaviour
    {
        public Transform parentTransform = null;
        public string openAssetPath = string.Empty;
        public string closeAssetPath = string.Empty;

        /// <summary>
        /// Holds the child attached by the last finished load, so the next touch can destroy it
        /// before loading its replacement.
        /// </summary>
        Transform m_CurrentChild = null;

        public override void TouchOpen(BlockObject block)
        {
            if (parentTransform == null)
                return;

            // The old child goes at once, but the new one only appears when the load callback
            // runs, so the parent can stay empty for a while.
            if (m_CurrentChild != null)
                CoreUtility.Destroy(m_CurrentChild.gameObject);

            AssetManager.LoadObject(openAssetPath, 1, null, args =>
            {
                if (args.result == null)
                    return;

                // Results that are not GameObjects are ignored, which leaves nothing attached and
                // the stale reference in place.
                GameObject go = args.result as GameObject;
                if (go != null)
                {
                    // The local position is zeroed before attaching, so the helper receives an
                    // object already placed at the parent's origin.
                    go.transform.localPosition = Vector3.zero;
                    m_CurrentChild = go.transform;
                    TransformHelper.AttachChild(parentTransform, go.transform);
                }
            });
        }

        public override void TouchClose(BlockObject block)
        {
            if (m_CurrentChild != null)
                CoreUtility.Destroy(m_CurrentChild.gameObject);

            AssetManager.LoadObject(closeAssetPath, 1, null, args =>
            {
                if (args.result == null)
                    return;

                GameObject go = args.result as GameObject;
                if (go != null)
                {
                    go.transform.localPosition = Vector3.zero;
                    m_CurrentChild = go.transform;
                    TransformHelper.AttachChild(parentTransform, go.transform);
                }
            });
        }
    }
}
