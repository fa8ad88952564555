/*
 * Links a block's open and close touches to clips on one legacy Animation component, found once on
 * wake in the target object or its children.
 */
using UnityEngine;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/AnimationBlock")]
    public class AnimationBlock : BlockBehaviour
    {
        public GameObject target = null;

        public string openAnimation = string.Empty;
        public string stayAnimation = string.Empty;
        public string closeAnimation = string.Empty;

        private Animation m_TargetAnimation = null;

        protected override void Awake()
        {
            base.Awake();
            // The target is wrapped in a one-element array, so the search keeps the first
            // Animation found; with no target or no Animation, both touches do nothing.
            OnTargetReady(new GameObject[] { target });
        }

        public override void TouchOpen(BlockObject block)
        {
            if (m_TargetAnimation == null)
                return;

            // Stopping first also drops any stay clip queued by an earlier open, so a close never
            // ends up followed by the stay loop.
            m_TargetAnimation.Stop();
            m_TargetAnimation.Play(openAnimation);

            if (stayAnimation != string.Empty)
            {
                // With CompleteOthers, the stay clip starts only after the open clip has finished;
                // with an empty name, the open clip is left to end by itself.
                m_TargetAnimation.PlayQueued(stayAnimation, QueueMode.CompleteOthers);
            }
        }

        public override void TouchClose(BlockObject block)
        {
            if (m_TargetAnimation == null)
                return;

            m_TargetAnimation.Stop();
            m_TargetAnimation.Play(closeAnimation);
        }

        private void OnTargetReady(GameObject[] targets)
        {
            for (int i = 0; i < targets.Length; ++i)
            {
                GameObject target = targets[i];
                if (target == null)
                    continue;

                m_TargetAnimation = target.GetComponentInChildren<Animation>();
                if (m_TargetAnimation != null)
                    break;
            }
        }
    }
}
