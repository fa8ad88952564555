/*
 * Forwards Unity collision and trigger callbacks from its physics body to a CollisionReceiver,
 * after filtering what was hit. On Start, if no receiver is set yet, it searches upward through
 * the transform chain and registers with the first CollisionReceiver it finds. The receiver
 * property setter and the receiver's AddCollisionEmitter keep both sides' registration in step.
 * Enter and exit callbacks pass only when the touched object carries a CollisionProxy linked to a
 * CollisionObject; they are then wrapped into CollisionEventArgs and handed to the receiver's
 * Notify methods. OnDestroy unregisters from the receiver.
 */
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Components
{
    //碰撞触发器
    [RequireComponent(typeof(Collider), typeof(Rigidbody))]
    [AddComponentMenu("SylaNo/Components/CollisionEmitter")]
    public sealed class CollisionEmitter : ComponentBase
    {
        /// <summary>
        /// Copied into every CollisionEventArgs this emitter sends, so listeners can tell emitters
        /// apart; -1 by default.
        /// </summary>
        public int group = -1;      //分组
        public bool ignoreChild = true;     //默认不处理自身子节点碰撞信息
        /// <summary>
        /// When set, the hit CollisionObject's GameObject must also carry a component of this type,
        /// or the event is dropped.
        /// </summary>
        public Type customFiter = null;
        public List<GameObject> ignores = new List<GameObject>();

        /// <summary>
        /// Serialized, so a receiver assigned in the inspector makes Start skip the upward search.
        /// </summary>
        [SerializeField]
        private CollisionReceiver m_CollisionReceiver = null;

        /// <summary>
        /// Assigning goes through ChangeReceiver, so setting this property also moves the
        /// registration between receivers.
        /// </summary>
        public GameObject receiver { get { return m_CollisionReceiver == null ? null : m_CollisionReceiver.gameObject; } set { ChangeReceiver(value); } }
        /// <summary>
        /// Setting it toggles both the Collider and detectCollisions; the getter reads only
        /// detectCollisions.
        /// </summary>
        public bool sleep { get { return !rigidbody.detectCollisions; } set { GetComponent<Collider>().enabled = !value; rigidbody.detectCollisions = !value; } }

        protected override void Start()
        {
            base.Start();

            if (this.receiver != null)
                return;

            CollisionReceiver receiver = null;

            Transform parent = transform;

            // The walk starts at this emitter's own transform, so a receiver on the same
            // GameObject wins over one on a parent.
            while (parent != null && receiver == null)
            {
                receiver = parent.GetComponent<CollisionReceiver>();
                parent = parent.parent;
            }

            if (receiver == null)
            {
                // Left unbound, this emitter forwards nothing, because ValidateFilter rejects
                // every hit while m_CollisionReceiver is null.
                DebugHelper.LogWarning("Can not found out receiver component, this component will unused.");
                return;
            }

            // Assigned through the property so that ChangeReceiver registers this emitter with the
            // receiver.
            this.receiver = receiver.gameObject;
        }

        protected override void OnDestroy()
        {
            //unregister from collision receiver
            base.OnDestroy();

            // Cleared after removal so later calls find no receiver to notify.
            if (m_CollisionReceiver != null)
            {
                m_CollisionReceiver.RemoveCollisionEmitter(this);
                m_CollisionReceiver = null;
            }
        }

        void OnCollisionEnter(Collision collision)
        {
            if (!ValidateFilter(collision.gameObject))
                return;

            // Contact points are copied into ContactPointInfo (point and normal) and sent with
            // relativeVelocity; exit and trigger events carry no such data.
            List<ContactPointInfo> points = new List<ContactPointInfo>(collision.contacts.Length);
            for (int i = 0; i < collision.contacts.Length; i++)
            {
                ContactPoint cPoint = collision.contacts[i];
                ContactPointInfo tPoint = new ContactPointInfo(cPoint.point, cPoint.normal);
                points.Add(tPoint);
            }

            CollisionInfo info = new CollisionInfo(points, collision.relativeVelocity);

            EmitEnterMessage(new CollisionEventArgs(group, collision.gameObject, info));
        }

        void OnCollisionStay(Collision collision)
        {
        }

        void OnCollisionExit(Collision collision)
        {
            if (!ValidateFilter(collision.gameObject))
                return;

            // The two-argument constructor leaves info at its default, so points is null and
            // velocity is zero for exit events.
            EmitExitMessage(new CollisionEventArgs(group, collision.gameObject));
        }


        void OnTriggerEnter(Collider collider)
        {
            if (!ValidateFilter(collider.gameObject))
                return;

            EmitEnterMessage(new CollisionEventArgs(group, collider.gameObject));
        }

        void OnTriggerStay(Collider collider)
        {
        }

        void OnTriggerExit(Collider collider)
        {
            if (!ValidateFilter(collider.gameObject))
                return;

            EmitExitMessage(new CollisionEventArgs(group, collider.gameObject));
        }

        private void ChangeReceiver(GameObject receiverObject)
        {
            // Reassigning the current receiver is a no-op, which also ends the call cycle through
            // AddCollisionEmitter.
            if (m_CollisionReceiver != null && receiverObject == m_CollisionReceiver.gameObject)
                return;

            if (m_CollisionReceiver != null)
            {
                // Unregister from the old receiver before any attempt to bind the new one.
                m_CollisionReceiver.RemoveCollisionEmitter(this);
            }

            if (receiverObject == null)
            {
                m_CollisionReceiver = null;
                DebugHelper.LogException(new Exception("receiver value can not null."));
                return;
            }

            var _receiver = receiverObject.GetComponent<CollisionReceiver>();
            if (_receiver == null)
            {
                DebugHelper.LogException(new Exception("Can not found out 'CollisionReceiver' in receiver gameobject."));
                return;
            }

            // The field is set before AddCollisionEmitter runs; that method sets receiver back on
            // this emitter, and the check above then returns at once instead of registering again.
            m_CollisionReceiver = _receiver;
            m_CollisionReceiver.AddCollisionEmitter(this);
        }

        private bool ValidateFilter(GameObject go)
        {
            // Rejects when the hit object has no link to a CollisionObject or when this emitter
            // has no receiver.
            if (go == null || m_CollisionReceiver == null)
                return false;

            var proxy = go.GetComponent<CollisionProxy>();
            if (proxy == null || proxy.collisionObject == null)
                return false;

            CollisionObject collisionObject = proxy.collisionObject;

            if (customFiter != null && collisionObject.GetComponent(customFiter) == null)
                return false;

            if (ignores == null)
                return true;

            // True when the collider hit sits on a different GameObject than its CollisionObject,
            // for example a proxy on a child of that object.
            bool detected = go != collisionObject.gameObject;
            for (int i = 0; i < ignores.Count; i++)
            {
                var _gameObject = ignores[i];
                // An ignores entry matches the CollisionObject's own GameObject. A hit on that
                // GameObject itself is always dropped; a hit through a separate proxy object is
                // dropped only while ignoreChild is true.
                if (collisionObject.gameObject == _gameObject && (!detected || ignoreChild))
                    return false;
            }

            return true;
        }


        private void EmitEnterMessage(CollisionEventArgs args)
        {
            if (m_CollisionReceiver != null)
                m_CollisionReceiver.NotifyCollisionEnter(args);
        }


        private void EmitStayMessage(CollisionEventArgs args)
        {
            if (m_CollisionReceiver != null)
                m_CollisionReceiver.NotifyCollisionStay(args);
        }

        private void EmitExitMessage(CollisionEventArgs args)
        {
            if (m_CollisionReceiver != null)
                m_CollisionReceiver.NotifyCollisionExit(args);
        }

        /// <summary>
        /// Depth-first, checking each node before its children in child order. With firstReturn
        /// true it adds only the first emitter found and returns true; otherwise it collects every
        /// emitter in the subtree and returns false.
        /// </summary>
        private static bool RecursiveCollisionEmitter(Transform transform, ref List<CollisionEmitter> emitterList, bool firstReturn)
        {
            var emitter = transform.GetComponent<CollisionEmitter>();
            if (emitter != null)
            {
                emitterList.Add(emitter);
                if (firstReturn)
                    return true;
            }

            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                if (RecursiveCollisionEmitter(child, ref emitterList, firstReturn))
                    return true;
            }

            return false;
        }
    }
}
