/*
 * Three Unity components for a character object. MovementComponent drives a NavMeshAgent: it sets
 * destinations, turns path state changes into events, and switches to a scripted Mover (recovery)
 * when the agent stands where its path status is invalid; the Mover walks it back and then
 * searches the queued target. HangPointComponent keeps a hang-point transform as a path relative
 * to the object and finds it again after skin or physics changes. PhysicsComponent launches either
 * the object's own rigidbody or a ragdoll along a computed arc, and stops once the body sleeps or
 * settles.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;

using EngineCommon.Assistant;
using EngineCommon.Atomic;

namespace EngineCommon.Components
{
[AddComponentMenu("SylaNo/Components/MovementComponent")]
// transform position adapter component
public sealed class MovementComponent : ComponentBase
{
	/// <summary>
	/// Each value is a single bit, so values can be OR-ed into walkableMask; NoMask is -1, which
	/// has every bit set.
	/// </summary>
	public const int NoMask = -1;
	public const int Default = (1 << 0);
	public const int NoWalkable = (1 << 1);
	public const int Jump = (1 << 2);
	public const int River = (1 << 3);
	public const int Bridge = (1 << 4);
	public const int Door = (1 << 5);

	/// <summary>
	/// Tolerance in metres used by IsReached and IsMoving.
	/// </summary>
	public float threshold = 0.02f;

	// layer
	public LayerMask pickLayers = (LayerMask)0;

	/// <summary>
	/// Null until Start runs, so the properties below need Start to have run first; PlayMove and
	/// Stop check for null themselves.
	/// </summary>
	private NavMeshAgent	m_NavMeshAgent = null;
	// Is moving ?
	private bool			m_LastMoving = false;
	/// <summary>
	/// Previous-frame values that Update compares against the agent so that each event fires once,
	/// on a change.
	/// </summary>
	private bool			m_LastPathPending = false;
	private Vector3			m_LastCorner = Vector3.zero;

	private Mover			m_RecoveryMover = new Mover();
	/// <summary>
	/// Destination kept during recovery and searched when the Mover completes.
	/// </summary>
	private Vector3			m_QueueTarget = Vector3.zero;

	public Vector3 speed // m/s NOT m/frame
	{
		get { return m_NavMeshAgent.velocity; }
		set { m_NavMeshAgent.velocity = value; }
	}

	public float maxSpeed
	{
		get { return m_NavMeshAgent.speed; }
		set { m_NavMeshAgent.speed = value; }
	}

	/// meters per second squared
	public float acceleration 
	{
		get { return m_NavMeshAgent.acceleration; }
		set { m_NavMeshAgent.acceleration = value; }
	}

	/// degrees per second 
	public float angularSpeed // degree
	{
		get { return m_NavMeshAgent.angularSpeed; }
		set { m_NavMeshAgent.angularSpeed = value; }
	}

	public float stoppingDistance
	{
		get { return m_NavMeshAgent.stoppingDistance; }
		set { m_NavMeshAgent.stoppingDistance = value; }
	}

	public bool autoRepath
	{
		get { return m_NavMeshAgent.autoRepath; }
		set { m_NavMeshAgent.autoRepath = value; }
	}

	public Vector3 position
	{
		get { return transform.position; }
		// Switching updatePosition off keeps the agent from moving the transform back; PlayMove
		// switches it on again.
		set
		{
			m_NavMeshAgent.updatePosition = false;
			transform.position = value;
		}
	}

	public float rotation // degree
	{ 
		get 
		{
			// Facing +X gives 90 and facing -X gives 270; because x <= 0 also covers facing
			// exactly +Z, that case returns 360.
			if (transform.forward.x <= 0)
				return (360.0f - Vector3.Angle(Vector3.forward, transform.forward));
			else
				return Vector3.Angle(Vector3.forward, transform.forward);
		}
		// Resets to facing +Z and then turns by the value about world up, so the result is
		// absolute rather than added to the current facing.
		set 
		{ 
			m_NavMeshAgent.updateRotation = false;
			transform.forward = Vector3.forward;
			transform.Rotate(Vector3.up, value);
		}
	}

	public Vector3 lookAt
	{
		set 
		{
			m_NavMeshAgent.updateRotation = false;
			transform.LookAt(value);
		}
	}

	public int walkableMask
	{
		set { m_NavMeshAgent.walkableMask = value; }
		get { return m_NavMeshAgent.walkableMask; }
	}

	/// Returns the remaining distance along the current path, or -1 when not moving.
	public float percentage
	{
		get
		{
			if (!moving)
				return -1;

			return (m_NavMeshAgent.remainingDistance);
		}
	}

	public bool moving
	{
		get
		{
			return IsMoving();
		}
	}

	public event DefaultHandler PathBeginEvent;
	public event DefaultHandler MoveCompletedEvent;
	public event Param1Handler<Vector3[]> PathCompletedEvent;
	public event Param2Handler<Vector3 /* previous corner */, Vector3 /* current corner */> CornerTouchedEvent;

	//
	// Methods
	// 

	/// Search a path and to target
	public void Search(Vector3 target)
	{
		PlayMove(target, false);
	}

	/// Search a path and to target
	public void MoveTo(Vector3 target)
	{
		PlayMove(target, true);
	}

	public void Stop()
	{
		Stop(false);
	}

	public void Stop(bool immediately)
	{
		if (m_NavMeshAgent == null)
			return;

		if (IsRecovering())
		{
			EndRecovery();
			return;
		}

		if (m_NavMeshAgent.enabled)
		{
			if (immediately)
			{
				// Disabling the agent drops its path at once; the else branch leaves the agent
				// enabled and clears its path.
				m_NavMeshAgent.enabled = false;
			}
			else
			{
				if (IsInStopRegion())
				{
					return;
				}

				m_NavMeshAgent.Stop(immediately);
				m_NavMeshAgent.ResetPath(); // like SetPath()
			}
		}
	}

	/// Check target is valid, can be move
	public bool IsValid()
	{
		if (IsRecovering())
			return false;

		return true;
	}

	/// Check target is can arrive, in NavMesh
	public bool IsCanReach(Vector3 target)
	{
		if (IsInStopRegion())
			return false;

		// NavMeshAgent.Raycast stops at the first navmesh edge it hits, so getting the target back
		// means the straight line to it stays on the mesh.
		return (Raycast(target) == target);
	}

	public bool IsCanMove()
	{
		return !IsInStopRegion();
	}

	/// Check isReached
	public bool IsReached(Vector3 target)
	{
		float dist = Vector3.Distance(transform.position, target);

		// With radius 0.5, stoppingDistance 0 and threshold 0.02, any point within 0.52 m counts
		// as reached.
		if (dist - m_NavMeshAgent.radius - m_NavMeshAgent.stoppingDistance < threshold)
		{
			return true;
		}

		return false;
	}

	/// True while recovering, searching a path or following a path
	public bool IsMoving()
	{
		if (IsRecovering())
			return true;

		// NavMeshAgent is not enabled
		if (!m_NavMeshAgent.enabled)
			return false;

		// A pending path counts as moving even before the agent has a path.
		if (m_NavMeshAgent.pathPending)
			return true;

		if (!m_NavMeshAgent.hasPath)
			return false;

		if ((m_NavMeshAgent.remainingDistance - stoppingDistance) <= threshold)
			return false;

		return true;
	}

	// Check and returns a valid position
	public Vector3 ValidPos(Vector3 pos)
	{
		if (IsInStopRegion())
		{
			return position;
		}
		else
		{
			return Raycast(pos);
		}
	}

	protected override void Awake()
	{
		// setting component
		pickLayers = (LayerMask)(1 << LayerMask.NameToLayer("Terrain"));

		// call base Awake()
		base.Awake();
	}

	// Use this for initialization
	protected override void Start()
	{	
		base.Start();

		m_NavMeshAgent = gameObject.GetComponent<NavMeshAgent>();
		if(m_NavMeshAgent == null)
		{
			// The agent is left disabled until PlayMove enables it.
			m_NavMeshAgent = gameObject.AddComponent<NavMeshAgent>();
		}

		// close update 
		m_NavMeshAgent.enabled = false;
	}

	void Update()
	{
		// While the recovery Mover runs, the agent is disabled, so no path events are raised.
		if (!m_RecoveryMover.isCompleted)
		{
		}
		else
		{
			// A rise of pathPending from false to true fires PathBeginEvent. The next check then
			// sees no change in the same frame, so the search-done event waits for pathPending to
			// fall.
			if (!m_LastPathPending && m_NavMeshAgent.pathPending != m_LastPathPending)
			{
				if (PathBeginEvent != null)
				{
					PathBeginEvent();
				}

				m_LastPathPending = true;
				m_LastCorner = m_NavMeshAgent.steeringTarget;
			}

			// Search done
			if (m_LastPathPending && m_NavMeshAgent.pathPending != m_LastPathPending)
			{
				if (PathCompletedEvent != null)
				{
					PathCompletedEvent(m_NavMeshAgent.path.corners);
				}

				m_LastPathPending = false;
				m_LastCorner = m_NavMeshAgent.steeringTarget;
			}

			// route done? 
			bool isMoving = moving;
			// MoveCompletedEvent fires on the frame moving falls from true to false, including
			// after Stop or after recovery ends.
			if (isMoving != m_LastMoving && m_LastMoving)
			{
				if (MoveCompletedEvent != null)
				{
					MoveCompletedEvent();
				}
			}

			m_LastMoving = isMoving;

			// the corner ?
			if (isMoving)
			{
				if (!m_NavMeshAgent.pathPending)
				{
					// when unmoving, the target is point, not position
					if (m_LastCorner != m_NavMeshAgent.steeringTarget)
					{
						if (CornerTouchedEvent != null)
						{
							CornerTouchedEvent(m_LastCorner, m_NavMeshAgent.steeringTarget);
						}

						m_LastCorner = m_NavMeshAgent.steeringTarget;
					}
				}
			}
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		// Setting enabled to false in OnPhysicsEnabled lands here, so the agent is disabled while
		// physics runs.
		Stop(true);
	}

	private void PlayMove(Vector3 target, bool raycast)
	{
		if (m_NavMeshAgent == null)
			return;

		// During recovery the new target is queued and recovery restarts with it; later steps
		// are skipped.
		if (IsRecovering())
		{
			// Clears the old Mover's handlers before completing it, so its completion handler does
			// not call Search with the old target.
			EndRecovery(true);
			BeginRecovery(target);
			return;
		}

		// disable NavMesh => enable
		if (!m_NavMeshAgent.enabled)
		{
			m_NavMeshAgent.enabled = true;
		}

		// recovery target is stop region
		if (IsInStopRegion())
		{
			// Casts down from 100 m above the current position over 2 × origin height, and snaps
			// to the terrain hit if there is one.
			Ray ray = new Ray(new Vector3(position.x, position.y + 100, position.z), Vector3.down);
			RaycastHit hitInfo = new RaycastHit();
			if (Physics.Raycast(ray, out hitInfo, ray.origin.y * 2, pickLayers))
			{
				// test: vertical 
				position = hitInfo.point;
			}

			// If the agent is still in the stop region after snapping, the Mover takes over, and
			// the agent starts again through Search once the Mover completes.
			if (IsInStopRegion())
			{
				BeginRecovery(target);
				return;
			}
		}

		// The position, rotation and lookAt setters switch these flags off; they are switched back
		// on so the agent drives the transform again.
		if(!m_NavMeshAgent.updatePosition)
		{
			m_NavMeshAgent.updatePosition = true;
		}

		if (!m_NavMeshAgent.updateRotation)
		{
			m_NavMeshAgent.updateRotation = true;
		}

		// MoveTo clips the target to the first navmesh edge in a straight line; Search passes the
		// target through unchanged.
		if (raycast)
		{
			m_NavMeshAgent.SetDestination(Raycast(target));
		}
		else
		{
			m_NavMeshAgent.SetDestination(target);
		}
	}

	private bool IsRecovering()
	{
		return !m_RecoveryMover.isCompleted;
	}

	private void BeginRecovery(Vector3 target)
	{
		// Begin
		m_QueueTarget = target;
		// The agent is disabled so it does not fight the Mover, which writes transform.position in
		// its UpdateEvent handler.
		m_NavMeshAgent.enabled = false;
		m_RecoveryMover.speed = maxSpeed;
		m_RecoveryMover.position = transform.position;

		Vector3 findTarget = FindRecoveryTarget(target);
		// The recovery point is snapped to the terrain below it by casting down from height 100;
		// with no hit, the unsnapped point is used.
		Vector3 origin = new Vector3(findTarget.x, 100, findTarget.z);
		RaycastHit hitInfo;
		if (Physics.Raycast(origin, -Vector3.up, out hitInfo, origin.y * 2, pickLayers))
		{
			m_RecoveryMover.target = hitInfo.point;
		}
		else
		{
			m_RecoveryMover.target = findTarget;
		}

		transform.forward = (target - transform.position).normalized;

		// Handlers are added on each BeginRecovery; ClearEvent here and in EndRecovery removes
		// them so they do not pile up across recoveries.
		m_RecoveryMover.CompletedEvent += (Animer animer) =>
		{
			animer.ClearEvent();

			if (animer.isCompleted)
				Search(m_QueueTarget);
		};

		m_RecoveryMover.UpdateEvent  += (Atom atom) =>
		{
			var _this = atom as Mover;
			transform.position = _this.position;
		};

		m_RecoveryMover.Play();
	}

	private void EndRecovery()
	{
		EndRecovery(true);
	}

	private void EndRecovery(bool stoped)
	{
		m_RecoveryMover.ClearEvent();
		// Handlers are cleared first, so Complete raises nothing.
		m_RecoveryMover.Complete();

		if (!stoped)
		{
			Search(m_QueueTarget);
		}
	}


	// Find target close to navMesh
	private Vector3 FindRecoveryTarget(Vector3 pos)
	{
		// Moves the transform to pos for a short time to test it, and restores it on both return
		// paths; this goes through the position setter, so updatePosition is left off.
		Vector3 oldPosition = position;

		position = pos;
		if (IsInStopRegion())
		{
			position = oldPosition;
			return position;
		}

		// From pos, casts along the navmesh back toward the old position; the hit point is the
		// last navmesh point on that line.
		Vector3 findPos = Raycast(oldPosition);
		position = oldPosition;

		// 0.001 is a squared distance, so a hit within about 0.03 m of the old position counts as
		// no edge, and pos itself is returned.
		if ((findPos - position).sqrMagnitude < 0.001f)
			return pos;

		return findPos;
	}

	private bool IsInStopRegion()
	{
		// The agent is enabled for a short time so pathStatus can be read, and is then returned to
		// its earlier state; Raycast below does the same.
		bool enable = m_NavMeshAgent.enabled;
		if (!enable) m_NavMeshAgent.enabled = true;
		NavMeshPathStatus pathStatus = m_NavMeshAgent.pathStatus;
		if (!enable) m_NavMeshAgent.enabled = enable;

		if (pathStatus == NavMeshPathStatus.PathInvalid)
			return true;

		return false;
	}

	private NavMeshHit m_TempHit = new NavMeshHit();
	private Vector3 Raycast(Vector3 target)
	{
		bool enable = m_NavMeshAgent.enabled;
		if (!enable) m_NavMeshAgent.enabled = true;
		bool isHit = m_NavMeshAgent.Raycast(target, out m_TempHit);
		if (!enable) m_NavMeshAgent.enabled = enable;

		if (isHit)
		{
			return m_TempHit.position;
		}
		else
		{
			return target;
		}
	}

	internal override void OnPhysicsEnabled()
	{
		// Disabling the component stops Update and calls OnDisable, which runs Stop(true).
		enabled = false;
	}

	internal override void OnPhysicsDisabled()
	{
		enabled = true;
	}
}

// find target when target is bones
[AddComponentMenu("SylaNo/Components/HangPointComponent")]
public sealed class HangPointComponent : ComponentBase
{
	public Transform hangPoint = null;
	
	[HideInInspector][SerializeField]
	private string m_HangPointPath = string.Empty;

	protected override void Awake()
	{
		base.Awake();
		if (hangPoint == null)
			return;

		// The path is serialized, so it survives copying and instantiation and can be resolved
		// again after the bones are replaced.
		m_HangPointPath = TransformHelper.GetPath(hangPoint, transform);
	}

	public override void Copy(ComponentBase srcComponent)
	{
		base.Copy(srcComponent);
		var _component = srcComponent as HangPointComponent;
		m_HangPointPath = _component.m_HangPointPath;
	}

	internal override void OnPostSkinChanged(Renderer[] renderers)
	{
		base.OnPostSkinChanged(renderers);
		// An empty path means no hang point was recorded in Awake, and hangPoint is left as it is.
		if (m_HangPointPath == string.Empty)
			return;

		hangPoint = transform.Find(m_HangPointPath);
	}

	internal override void OnPhysicsEnabled()
	{
		base.OnPhysicsEnabled();
		if (m_HangPointPath == string.Empty)
			return;

		hangPoint = transform.Find(m_HangPointPath);
	}

	internal override void OnPhysicsDisabled()
	{
		base.OnPhysicsDisabled();
		if (m_HangPointPath == string.Empty)
			return;

		hangPoint = transform.Find(m_HangPointPath);
	}
}

// 简单布娃娃系统组件，支持发射。
[AddComponentMenu("SylaNo/Components/PhysicsComponent")]
public sealed class PhysicsComponent : ComponentBase
{
	// inspector
	public float deactivateThreshold = 0.1f; 
	public bool autoStop = true;
	public bool adjustTransform = false;
	public bool showGUIInEditor = true;
	public bool syncDirection = false;
	public float totalMass = 80.0f; // 80KG
	public float resistence = 15.0f; // x10 ragdoll
	public float maxForce = 85.0f;

	public List<RagdollPart> partList = new List<RagdollPart>();

	/// <summary>
	/// The previous animation, animator and kinematic states are saved here by PreparePhysics and
	/// Play, and ShutdownPhysics puts them back.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	private bool m_LastAnimationEnabled = false;	// 刚体结束时恢复动画状态
	private bool m_LastAnimatorEnabled = true;
	private bool m_LastIsKinematic = false; // 刚体结束时恢复刚体状态
	private bool m_IsPlaying = false;
	private Rigidbody m_RootRigidbody = null; // cache
	private Vector3 m_LastPartPosition = Vector3.zero; // cache
	/// <summary>
	/// Holds at most 20 squared displacements; FixedUpdate reads them to detect rest.
	/// </summary>
	private Queue<float> m_OffsetQueue = new Queue<float>(); // async queue
	private Animator m_Animator = null;
	private bool m_RagdollState = false;

	public event DefaultHandler DeactivateEvent;

	//
	// Property

	// cache part, active part bounce logic
	public bool activeRagdoll
	{
		set
		{
			ActiveRagdoll(value);
		}
		get
		{
			return m_RagdollState;
		}
	}

	public bool playing
	{
		get
		{
			return m_IsPlaying;
		}
	}
	
	//
	// Methods

	/// Play single rigidbody
	public bool Play(Vector3 target, float height)
	{
		if (rigidbody == null)
			return false;

		PreparePhysics();

		// force
		m_OffsetQueue.Clear();
		m_RootRigidbody = rigidbody;
		m_LastPartPosition = m_RootRigidbody.transform.position;

		// jump
		rigidbody.mass = totalMass;
		// The kinematic state is saved before it is toggled, so ShutdownPhysics can restore the
		// state from before launch.
		m_LastIsKinematic = rigidbody.isKinematic;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.isKinematic = true;
		rigidbody.isKinematic = false;

		Vector3 force = CalculateForce(target - transform.position, height, totalMass);
		m_RootRigidbody.AddForce(force);
		return true;
	}

	/// Play all ragdoll and top part is spring
	public bool PlayRagdoll(Vector3 target, float height)
	{
		// search root part
		RagdollPart rootPart = null;
		// Only the first part that has no parent and a rigidbody flag is used; with no such part,
		// nothing changes and false is returned.
		for (int pi = 0; pi < partList.Count; pi++)
		{ // parentPart is null and isRigidbody
			RagdollPart part = partList[pi];
			if (part.parentPart == null && part.isRigidbody)
			{
				rootPart = partList[pi];
				break;
			}
		}

		if (rootPart == null)
		{
			return false;
		}

		// 将刚体置为激活状态，Ragdoll启用之前会恢复
		if (rigidbody != null)
		{
			m_LastIsKinematic = rigidbody.isKinematic;
			// The object's own rigidbody is held kinematic while the ragdoll parts move; Stop
			// restores it through ShutdownPhysics.
			rigidbody.isKinematic = true;
		}

		PreparePhysics();

		// 创建Ragdoll
		ActiveRagdoll(true);
		
		// force
		m_OffsetQueue.Clear();
		// Runs after ActiveRagdoll(true) has called CreateRagdoll, so the force goes to the root
		// part's rigidbody.
		m_RootRigidbody = rootPart.rigidbody;
		m_LastPartPosition = rootPart.bone.position;
		Vector3 force = CalculateForce(target - transform.position, height, totalMass);
		rootPart.rigidbody.AddForce(force);
		return true;
	}

	public void Stop()
	{
		ActiveRagdoll(false);
		// ShutdownPhysics runs only if a launch began, so the saved states are restored only when
		// they were recorded.
		if (m_IsPlaying)
			ShutdownPhysics();
		m_IsPlaying = false;
		m_RootRigidbody = null;
		m_LastPartPosition = Vector3.zero;
		m_OffsetQueue.Clear();
	}
	
	protected override void Start()
	{
		base.Start();
		if (rigidbody != null)
		{
			m_LastIsKinematic = rigidbody.isKinematic;
		}

		m_Animator = GetComponent<Animator>();
	}

	void FixedUpdate()
	{
		if (m_RootRigidbody == null || !m_IsPlaying)
		{/* Empty */}
		else if (m_RootRigidbody.IsSleeping())
		{
			if (autoStop)
			{ Stop(); }

			if (DeactivateEvent != null)
			{ DeactivateEvent(); }
		}
		else
		{
			if (syncDirection)
			{
				transform.rotation = Quaternion.LookRotation(m_RootRigidbody.velocity, Vector3.up);
			}

			// Set threshold error
			if (m_OffsetQueue.Count < 20)
			{
				Vector3 curPosition = m_RootRigidbody.transform.position;
				Vector3 offset = curPosition - m_LastPartPosition;
				m_OffsetQueue.Enqueue(offset.sqrMagnitude);
				// Updated only on sampling steps, so a sample taken after a check step spans two
				// fixed steps.
				m_LastPartPosition = m_RootRigidbody.transform.position;
			}
			else
			{
				// Dequeue first elment
				m_OffsetQueue.Dequeue();
				float offsetSum = 0;
				foreach (float offset in m_OffsetQueue)
				{
					offsetSum += offset;
				}

				if (offsetSum < deactivateThreshold)
				{
					// end, deactivate use static mass
					if (autoStop)
					{ Stop(); }

					if (DeactivateEvent != null)
						DeactivateEvent();
				}
			}
		}
	}

	private void ActiveRagdoll(bool isEnable)
	{
		// Repeated calls with the same value do nothing, so parts are not created twice or removed
		// twice.
		if (m_RagdollState == isEnable)
			return;

		m_RagdollState = isEnable;
		if (m_RagdollState)
			CreateRagdoll();
		else
			RemoveRagdoll();
	}
	
	private void RemoveRagdoll()
	{
		for (int pi = 0; pi < partList.Count; pi++)
		{
			RagdollPart part = partList[pi];
			if (part == null)
				continue;

			// Reset state
			if (part.joint != null) CoreUtility.Destroy(part.joint);
			if (part.rigidbody != null) CoreUtility.Destroy(part.rigidbody);
			if (part.collider != null) CoreUtility.Destroy(part.collider);
			part.ResetPosition();
			part.ResetRotation();
		}
	}

	private void CreateRagdoll()
	{
		foreach (RagdollPart p in partList)
		{
			if (p != null && p.isCollider)
			{
				p.AddCollider();
			}

			if (p != null && p.isRigidbody)
			{
				p.ConnectToParent(resistence, maxForce);
			}
		}
	}

	//
	// ComponentBase
	//
	public override void Copy(ComponentBase srcComponent)
	{
		var _component = srcComponent as PhysicsComponent;
		if (_component == null)
			return;

		autoStop = _component.autoStop;
		deactivateThreshold = _component.deactivateThreshold;
		totalMass = _component.totalMass;
		resistence = _component.resistence;
		maxForce = _component.maxForce;

		// Copies the part references; adjustTransform, showGUIInEditor and syncDirection are not
		// copied.
		partList.Clear();
		partList.AddRange(_component.partList);
	}

	internal override void OnPreSkinChanged(GameObject newSkinObject)
	{
		base.OnPreSkinChanged(newSkinObject);
		// Stops before the skin changes, so ragdoll parts are removed from the old bones.
		Stop();
	}

	// Helper method

	private Vector3 CalculateForce(Vector3 offset, float height, float mass)
	{
		float gravity = -Physics.gravity.y;
		// Example with gravity 9.81, height 2 and offset 10 m: apex time 0.639 s, vertical speed
		// 6.26 m/s, flight time 1.28 s.
		float timeToReachApex = Mathf.Sqrt(2.0f * height / gravity);
		float verticalSpeed = gravity * timeToReachApex; // initial vertical speed
		float flightTime = timeToReachApex * 2;
		// The force is scaled by mass over the fixed step, so a single AddForce in Force mode
		// gives the body about verticalSpeed upward. With mass 80 and step 0.02 this is roughly
		// 25066.
		float uDivm = gravity + (verticalSpeed * mass) / Time.fixedDeltaTime; // force calculation
		// Horizontal speed covering the offset within the full flight time of twice the apex time;
		// the value is in metres per second.
		float horizontalSpeed = offset.magnitude / flightTime;
		// For the example, 10 / 1.28 gives 7.83 m/s, and with mass 80 and step 0.02 this is about
		// 31320 along the offset.
		float xDivm = (horizontalSpeed / Time.fixedDeltaTime) * mass;
		Vector3 upVector = Vector3.up * uDivm;
		Vector3 xVector = offset.normalized * xDivm;
		return upVector + xVector;
	}

	private void PreparePhysics()
	{
		m_IsPlaying = true;
		if (animation != null)
		{
			m_LastAnimationEnabled = animation.enabled;
			// Animation and Animator are switched off so they do not set bone poses while physics
			// moves the body.
			animation.enabled = false;
		}

		if (m_Animator != null)
		{
			m_LastAnimatorEnabled = m_Animator.enabled;
			// 证动画不会影响到Ragdoll的骨骼位置
			m_Animator.enabled = false;
		}
	}

	private void ShutdownPhysics()
	{
		// End, restore root rigidbody kinematic 
		if (rigidbody != null)
		{
			rigidbody.isKinematic = m_LastIsKinematic;
		}

		// Restore animation enabled
		if (animation != null)
		{
			animation.enabled = m_LastAnimationEnabled;
		}

		if (m_Animator != null)
		{
			m_Animator.enabled = m_LastAnimatorEnabled;
		}
	}
}

}
