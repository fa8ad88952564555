// Stand-in for Unity's navigation types, written for this project's host; not Unity's code. There
// is no navigation mesh: the agent keeps the values and the destination set on it, moves nothing,
// and its rays meet no edge.
namespace UnityEngine
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2,
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners { get { return new Vector3[0]; } }
    }

    public sealed class NavMeshAgent : Behaviour
    {
        public int walkableMask = -1;
        public Vector3 velocity = Vector3.zero;
        public float speed = 3.5f;
        public float acceleration = 8.0f;
        public float angularSpeed = 120.0f;
        public float stoppingDistance = 0.0f;
        public bool autoRepath = true;
        public bool updatePosition = true;
        public bool updateRotation = true;
        public float radius = 0.5f;
        private Vector3 m_Destination;
        private readonly NavMeshPath m_Path = new NavMeshPath();

        public Vector3 destination
        {
            get { return m_Destination; }
            set { m_Destination = value; }
        }

        public float remainingDistance { get { return 0.0f; } }
        public bool pathPending { get { return false; } }
        public bool hasPath { get { return false; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public NavMeshPath path { get { return m_Path; } }

        /// <summary>The next corner on the way; with no mesh the agent stands where it is.</summary>
        public Vector3 steeringTarget { get { return transform.position; } }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            return true;
        }

        public void Stop(bool stopUpdates)
        {
            velocity = Vector3.zero;
        }

        public void ResetPath()
        {
        }

        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit();
            return false;
        }
    }
}
