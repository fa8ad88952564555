/*
 * Gathers CollisionEmitters and re-raises their enter, stay and exit notifications as events.
 * Emitters join when their receiver property is set to this GameObject, or when a non-temporary
 * child containing them is added. They leave when they are destroyed or when such a child is
 * removed.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Components
{
    //碰撞接受者
    [AddComponentMenu("SylaNo/Components/CollisionReceiver")]
    public sealed class CollisionReceiver : ComponentBase
    {
        [SerializeField]
        private List<CollisionEmitter> m_EmitterList = new List<CollisionEmitter>();

        /// <summary>
        /// Stops at the first emitter for which functor returns false.
        /// </summary>
        public void ForEachEmitter(Param1ReturnHandler<CollisionEmitter, bool> functor)
        {
            for (int i = 0; i < m_EmitterList.Count; i++)
            {
                if (!functor(m_EmitterList[i]))
                    return;
            }
        }

        public event Param1Handler<CollisionEventArgs> EnterEvent;
        public event Param1Handler<CollisionEventArgs> ExitEvent;
        public event Param1Handler<CollisionEventArgs> StayEvent;

        public override void OnChildAdded(Transform newTransform, bool temporary)
        {
            base.OnChildAdded(newTransform, temporary);

            // Temporary child changes leave registrations untouched.
            if (temporary)
                return;

            // GetComponentsInChildren includes the added transform itself, so an emitter on the
            // new child is registered too.
            CollisionEmitter[] emitters = newTransform.GetComponentsInChildren<CollisionEmitter>();
            for (int i = 0; i < emitters.Length; i++)
            {
                AddCollisionEmitter(emitters[i]);
            }
        }

        public override void OnChildRemoved(Transform delTransform, bool temporary)
        {
            base.OnChildRemoved(delTransform, temporary);

            if (temporary)
                return;

            CollisionEmitter[] emitters = delTransform.GetComponentsInChildren<CollisionEmitter>();
            for (int i = 0; i < emitters.Length; i++)
            {
                RemoveCollisionEmitter(emitters[i]);
            }
        }

        internal void AddCollisionEmitter(CollisionEmitter emitter)
        {
            if (!m_EmitterList.Contains(emitter))
            {
                // Contains guards against duplicate entries when the same emitter registers again.
                m_EmitterList.Add(emitter);
            }

            //force set receiver
            emitter.receiver = gameObject;
        }

        internal void RemoveCollisionEmitter(CollisionEmitter emitter)
        {
            // Removing an emitter that was never added does nothing.
            if (m_EmitterList.Contains(emitter))
            {
                m_EmitterList.Remove(emitter);
            }
        }

        internal void NotifyCollisionEnter(CollisionEventArgs args)
        {
            // Each Notify method raises its event only when a handler is attached.
            if (EnterEvent != null)
                EnterEvent(args);
        }

        internal void NotifyCollisionStay(CollisionEventArgs args)
        {
            if (StayEvent != null)
                StayEvent(args);
        }

        internal void NotifyCollisionExit(CollisionEventArgs args)
        {
            if (ExitEvent != null)
                ExitEvent(args);
        }
    }
}
