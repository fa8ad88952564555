// Stand-in for Unity's physics types, written for this project's host; not Unity's code. There is
// no physics world: colliders, bodies and joints keep the values set on them, rays hit nothing and
// bodies do not move by themselves.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static Vector3 gravity = new Vector3(0.0f, -9.81f, 0.0f);

        /// <summary>No physics world: a ray hits nothing.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            // Always false here, with no ray test at all; Unity tests the ray against the scene's
            // enabled colliders on the layers in the mask. The overloads below do the same and
            // leave hitInfo at its default.
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public struct Ray
    {
        private Vector3 m_Origin;
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; set; }
        public ContactPoint[] contacts { get; set; }
        public Vector3 relativeVelocity { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger = false;

        /// <summary>The world box around the shape, from its local box and the transform.</summary>
        public Bounds bounds
        {
            // The box is worked out whether or not the collider is enabled or its object active,
            // where Unity gives an empty box. It is the box around the eight transformed corners
            // of the local box, so for a rotated sphere it comes out larger than Unity's, which
            // stays the sphere's own box.
            get
            {
                Bounds local = localBounds;
                Matrix4x4 m = transform.localToWorldMatrix;
                Bounds world = new Bounds(m.MultiplyPoint3x4(local.center), Vector3.zero);
                Vector3 e = local.extents;
                for (int i = 0; i < 8; ++i)
                    world.Encapsulate(m.MultiplyPoint3x4(local.center + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z)));
                return world;
            }
        }

        internal virtual Bounds localBounds
        {
            get { return new Bounds(Vector3.zero, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Bounds localBounds { get { return new Bounds(center, size); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal override Bounds localBounds { get { return new Bounds(center, Vector3.one * (radius * 2.0f)); } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2.0f;
        /// <summary>The axis of the height: 0 X, 1 Y, 2 Z.</summary>
        public int direction = 1;

        internal override Bounds localBounds
        {
            get
            {
                Vector3 size = Vector3.one * (radius * 2.0f);
                float length = Mathf.Max(height, radius * 2.0f);
                if (direction == 0) size.x = length;
                else if (direction == 1) size.y = length;
                else size.z = length;
                return new Bounds(center, size);
            }
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2.0f;

        internal override Bounds localBounds
        {
            get { return new Bounds(center, new Vector3(radius * 2.0f, Mathf.Max(height, radius * 2.0f), radius * 2.0f)); }
        }
    }

    public class WheelCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal override Bounds localBounds { get { return new Bounds(center, Vector3.one * (radius * 2.0f)); } }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh = null;

        internal override Bounds localBounds
        {
            get { return sharedMesh != null ? sharedMesh.bounds : base.localBounds; }
        }
    }

    public enum RigidbodyInterpolation
    {
        None = 0,
        Interpolate = 1,
        Extrapolate = 2,
    }

    public enum CollisionDetectionMode
    {
        Discrete = 0,
        Continuous = 1,
        ContinuousDynamic = 2,
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126,
    }

    /// <summary>
    /// A body that is not simulated: it keeps what is set, forces move nothing, and it reports
    /// itself asleep while it has no velocity.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool detectCollisions = true;
        public bool isKinematic = false;
        public float mass = 1.0f;
        public Vector3 velocity = Vector3.zero;
        public Vector3 angularVelocity = Vector3.zero;
        public float drag = 0.0f;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public RigidbodyInterpolation interpolation = RigidbodyInterpolation.None;
        public CollisionDetectionMode collisionDetectionMode = CollisionDetectionMode.Discrete;
        public RigidbodyConstraints constraints = RigidbodyConstraints.None;
        public Vector3 centerOfMass = Vector3.zero;
        public bool freezeRotation = false;
        public Vector3 inertiaTensor = Vector3.one;
        public Quaternion inertiaTensorRotation = Quaternion.identity;
        public float maxAngularVelocity = 7.0f;
        public float sleepVelocity = 0.14f;
        public float sleepAngularVelocity = 0.14f;
        public int solverIterationCount = 6;
        public bool useConeFriction = false;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        /// <summary>
        /// Empty here: the force is dropped and velocity stays as set. In Unity the force
        /// accelerates the body, divided by its mass, over the following physics steps.
        /// </summary>
        public void AddForce(Vector3 force)
        {
        }

        public bool IsSleeping()
        {
            // True exactly when both velocities are zero. Unity instead puts a body to sleep once
            // its motion stays below a small threshold, so it can report a slow body asleep and a
            // just-stopped one awake.
            return velocity == Vector3.zero && angularVelocity == Vector3.zero;
        }
    }

    public struct SoftJointLimit
    {
        public float limit { get; set; }
        public float spring { get; set; }
        public float damper { get; set; }
        public float bounciness { get; set; }
    }

    public enum JointDriveMode
    {
        None = 0,
        Position = 1,
        Velocity = 2,
        PositionAndVelocity = 3,
    }

    public struct JointDrive
    {
        public JointDriveMode mode { get; set; }
        public float positionSpring { get; set; }
        public float positionDamper { get; set; }
        public float maximumForce { get; set; }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody = null;
        public Vector3 anchor = Vector3.zero;
        public Vector3 axis = Vector3.right;
        public float breakForce = Mathf.Infinity;
        public float breakTorque = Mathf.Infinity;
    }

    public class CharacterJoint : Joint
    {
        public Vector3 swingAxis = Vector3.up;
        public SoftJointLimit lowTwistLimit;
        public SoftJointLimit highTwistLimit;
        public SoftJointLimit swing1Limit;
        public SoftJointLimit swing2Limit;
        public JointDrive rotationDrive;
        public Vector3 targetAngularVelocity = Vector3.zero;
        public Quaternion targetRotation = Quaternion.identity;
    }
}
