/*
 * Links a collider to a CollisionObject; CollisionEmitter.ValidateFilter forwards a hit only when
 * the collider carries this link. When no object is set, Start and skin changes look upward with
 * ComponentHelper.FindUpToActor. The collisionObject setter updates the object's proxy list.
 */
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using UnityEngine;

namespace EngineCommon.Components
{
    //碰撞代理
    [RequireComponent(typeof(Collider), typeof(Rigidbody))]
    [AddComponentMenu("SylaNo/Components/CollisionProxy")]
    public sealed class CollisionProxy : ComponentBase
    {
        [SerializeField]
        private CollisionObject m_CollisionObject = null;
        /// <summary>
        /// Setting null removes this proxy from the current object; setting a non-null object adds
        /// this proxy to it.
        /// </summary>
        public CollisionObject collisionObject { get { return m_CollisionObject; } set { if (value == null && m_CollisionObject != null) { m_CollisionObject.RemoveProxy(this); } m_CollisionObject = value; if (m_CollisionObject != null) { value.AddProxy(this); } } }

        protected override void Start()
        {
            base.Start();
            RetrieveCollisionObject();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Cleared through the setter so the CollisionObject drops this proxy.
            collisionObject = null;
        }

        internal override void OnPostSkinChanged(Renderer[] renderers)
        {
            base.OnPostSkinChanged(renderers);
            RetrieveCollisionObject();
        }

        private void RetrieveCollisionObject()
        {
            // Searches only while unlinked, so an existing link survives a skin change.
            if (collisionObject == null)
            {
                Component component = ComponentHelper.FindUpToActor(transform, typeof(CollisionObject));
                if (component != null)
                    collisionObject = component as CollisionObject;
            }
        }
    }
}
