using System;
using UnityEngine;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    /// <summary>
    /// One bone of a PhysicsComponent ragdoll: the collider it gets, and whether it gets a body
    /// jointed to its parent part. The bone's local pose is kept when the part is built, so it can
    /// be put back when the ragdoll is removed.
    /// </summary>
    [Serializable]
    public class RagdollPart
    {
        public Transform bone = null;
        public RagdollPart parentPart = null;
        public bool isRigidbody = true;
        public bool isCollider = true;
        public float mass = 1.0f;

        public ShapeType shapeType = ShapeType.None;
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public float radius = 0.5f;
        public float height = 1.0f;
        public CapsuleDirection direction = CapsuleDirection.Y;

        [NonSerialized]
        public Rigidbody rigidbody = null;
        [NonSerialized]
        public CharacterJoint joint = null;
        [NonSerialized]
        public Collider collider = null;

        [NonSerialized]
        private bool m_PoseSaved = false;
        private Vector3 m_LocalPosition = Vector3.zero;
        private Quaternion m_LocalRotation = Quaternion.identity;

        public void ResetPosition()
        {
            if (m_PoseSaved && bone != null)
                bone.localPosition = m_LocalPosition;
        }

        public void ResetRotation()
        {
            if (m_PoseSaved && bone != null)
                bone.localRotation = m_LocalRotation;
            m_PoseSaved = false;
        }

        /// <summary>
        /// Gives the bone the collider of its shape; ShapeType.None gives none.
        /// </summary>
        public void AddCollider()
        {
            if (bone == null || collider != null)
                return;
            SavePose();

            switch (shapeType)
            {
                case ShapeType.Box:
                    BoxCollider box = bone.gameObject.AddComponent<BoxCollider>();
                    box.center = center;
                    box.size = size;
                    collider = box;
                    break;
                case ShapeType.Capsule:
                    CapsuleCollider capsule = bone.gameObject.AddComponent<CapsuleCollider>();
                    capsule.center = center;
                    capsule.radius = radius;
                    capsule.height = height;
                    capsule.direction = (int)direction;
                    collider = capsule;
                    break;
                case ShapeType.Sphere:
                    SphereCollider sphere = bone.gameObject.AddComponent<SphereCollider>();
                    sphere.center = center;
                    sphere.radius = radius;
                    collider = sphere;
                    break;
            }
        }

        /// <summary>
        /// Gives the bone a body and, below a parent part, a joint to the parent's body whose drive
        /// resists bending with the given spring, up to maxForce. A parent part is connected first.
        /// </summary>
        public void ConnectToParent(float resistence, float maxForce)
        {
            if (bone == null || rigidbody != null)
                return;
            SavePose();

            rigidbody = bone.gameObject.AddComponent<Rigidbody>();
            rigidbody.mass = mass;

            if (parentPart == null || !parentPart.isRigidbody)
                return;
            parentPart.ConnectToParent(resistence, maxForce);
            if (parentPart.rigidbody == null)
                return;

            joint = bone.gameObject.AddComponent<CharacterJoint>();
            joint.connectedBody = parentPart.rigidbody;
            JointDrive drive = new JointDrive();
            drive.mode = JointDriveMode.Position;
            drive.positionSpring = resistence;
            drive.maximumForce = maxForce;
            joint.rotationDrive = drive;
        }

        private void SavePose()
        {
            if (m_PoseSaved)
                return;
            m_PoseSaved = true;
            m_LocalPosition = bone.localPosition;
            m_LocalRotation = bone.localRotation;
        }
    }
}
