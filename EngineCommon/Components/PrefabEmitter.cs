using UnityEngine;
using System.Collections.Generic;

using CoreSystem.Assistant;
using EngineCommon.Assistant;
using CoreSystem.Basis;

using EngineCommon.Basis;

namespace EngineCommon.Components
{
	/// <summary>
	/// 粒子发射器。
	/// </summary>
	[AddComponentMenu("SylaNo/Components/PrefabEmitter")]
	public class PrefabEmitter : MonoBehaviour
	{
		/// <summary>
		/// 最大可发射的对象数量。
		/// </summary>
		public int Capacity
		{
			get{ return m_Capacity;}
			set{ m_Capacity = value;}
		}
		
		/// <summary>
		/// 发射数目。
		/// </summary>
		public int Count
		{
			get{ return m_Count;}
			set{ m_Count = value;}
		}
		
		/// <summary>
		/// 发射间隔。
		/// </summary>
		public float Interval
		{
			get{ return m_Interval;}
			set{ m_Interval = value;}
		}
		
		/// <summary>
		/// 顶点高度。
		/// </summary>
		public float Height
		{
			get{ return m_Height;}
			set{ m_Height = value;}
		}
		
		/// <summary>
		/// 飞行时间。
		/// </summary>
		public float FlyTime
		{
			get{ return m_Time;}
			set{ m_Time = value;}
		}
		
		/// <summary>
		/// 半径最小值。
		/// </summary>
		public float RadiusMin
		{
			get{ return m_RadiusMin;}
			set{ m_RadiusMin = value;}
		}
		
		/// <summary>
		/// 半径最大值。
		/// </summary>
		public float RadiusMax
		{
			get{ return m_RadiusMax;}
			set{ m_RadiusMax = value;}
		}
		
		/// <summary>
		/// 前导。
		/// </summary>
		public GameObject Prefab
		{
			get{ return m_Prefab;}
			set{ m_Prefab = value;}
		}
		
		/// <summary>
		/// 场景路径。
		/// </summary>
		public string ScenePath
		{
			get{ return m_ScenePath;}
			set{ m_ScenePath = value;}
		}
		
		#region Events
		
		/// <summary>
		/// 发射时调起的事件。
		/// </summary>
		public event Param1Handler<GameObject> OnEmit = default(Param1Handler<GameObject>);
		
		/// <summary>
		/// 触发器触发的事件。
		/// </summary>
		public event Param2Handler<TriggerObject, TriggerEventArgs> OnTrigger = default(Param2Handler<TriggerObject, TriggerEventArgs>);
		
		#endregion
		
		#region Member Variables
		
		/// <summary>
		/// 对象池。
		/// </summary>
		private static Dictionary<GameObject, PoolGenerator<GameObject>> s_Pools = new Dictionary<GameObject, PoolGenerator<GameObject>>();
		
		/// <summary>
		/// 最大可发射的对象数量。
		/// </summary>
		[SerializeField]
		private int m_Capacity = 0;
		
		/// <summary>
		/// 发射数。
		/// </summary>
		[SerializeField]
		private int m_Count = 0;
		
		/// <summary>
		/// 当前发射数。
		/// </summary>
		private int m_CountLeft = 0;
		
		/// <summary>
		/// 发射间隔。
		/// </summary>
		[SerializeField]
		private float m_Interval = 0.0f;
		
		/// <summary>
		/// 当前计数时间。
		/// </summary>
		private float m_CurInterval = 0.0f;
		
		/// <summary>
		/// 高度。
		/// </summary>
		[SerializeField]
		private float m_Height = 0.0f;
		
		/// <summary>
		/// 发射对象到目标点的飞行时间。
		/// </summary>
		[SerializeField]
		private float m_Time = 0.0f;

		/// <summary>
		/// 半径最小值。
		/// </summary>
		[SerializeField]
		private float m_RadiusMin = 0.0f;
		
		/// <summary>
		/// 半径最大值。
		/// </summary>
		[SerializeField]
		private float m_RadiusMax = 0.0f;
		
		/// <summary>
		/// 前导。
		/// </summary>
		[SerializeField]
		private GameObject m_Prefab = null;
		
		/// <summary>
		/// 场景路径。
		/// </summary>
		[SerializeField]
		private string m_ScenePath = null;
		
		/// <summary>
		/// 粒子的根节点。
		/// </summary>
		private Transform m_ParticleRoot = null;
		
		/// <summary>
		/// Pool shared through s_Pools for this prefab; set by Init and null until then, which
		/// makes the emit and collect calls below do nothing.
		/// </summary>
		private PoolGenerator<GameObject> m_CurPool = null;
		
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Only the first emitter to init a given prefab builds its pool, using its own scene root
		/// and capacity; later emitters reuse that pool and overwrite its Capacity with their own,
		/// until a scene load destroys the pool's template with its root and the next builds anew.
		/// </summary>
		public void Init()
		{
			if (s_Pools != null && m_Prefab != null)
			{
				if(!s_Pools.ContainsKey(m_Prefab) || s_Pools[m_Prefab].Template == null)
				{
					// When the path finds nothing, m_ParticleRoot stays null and the template and
					// build handlers below dereference it when the pool runs them.
					GameObject part = GameObject.Find(m_ScenePath);
					if(part != null)
					{
						m_ParticleRoot = part.transform;
					}
					else
					{
						Debug.Log("PrefabParticle have no root!");
					}
				
				
					// A throwaway copy that is guaranteed to carry PrefabParticle and
					// TriggerObject, so the pool can clone it without changing the prefab asset.
					GameObject pre = GameObject.Instantiate(m_Prefab) as GameObject;
					PrefabParticle particle = pre.GetComponent<PrefabParticle>();
					if(particle == null)
					{
						particle = pre.AddComponent<PrefabParticle>();
					}
					TriggerObject tri = pre.GetComponent<TriggerObject>();
					if(tri == null)
					{
						tri = pre.AddComponent<TriggerObject>();
					}
				
					PoolGenerator<GameObject> pool = new PoolGenerator<GameObject>();
					// Pooled objects start hidden, in flight mode: particle movement on, trigger
					// and collider off until landing.
					pool.TemplateEvent += delegate(GameObject go)
					{
						go.SetActive(false);
                        // This closure keeps the m_Prefab of the emitter that built the pool, not
                        // of later emitters sharing it.
                        go.name = m_Prefab.name;
						go.GetComponent<PrefabParticle>().enabled = true;
						go.GetComponent<TriggerObject>().enabled = false;
						go.collider.enabled = false;
						m_ParticleRoot.AttachChild(go.transform);
						go.NormalizeTransform();
					};
					pool.BuildEvent += delegate(GameObject obj)
					{
						m_ParticleRoot.AttachChild(obj.transform);
						obj.NormalizeTransform();
						// On landing the piece stops moving and becomes touchable by turning its
						// trigger and collider on.
						obj.GetComponent<PrefabParticle>().OnGround += delegate(PrefabParticle ground)
						{
							ground.GetComponent<TriggerObject>().enabled = true;
							ground.collider.enabled = true;
							ground.enabled = false;
						};
						obj.GetComponent<TriggerObject>().TriggerEvent += delegate(TriggerObject go, TriggerEventArgs trigEveArgs)
						{
							// The handler is attached once per pooled object, so it looks up the
							// emitter that last launched the piece and raises that emitter's
							// OnTrigger, not the builder's.
							Param2Handler<TriggerObject, TriggerEventArgs> evt = go.GetComponent<PrefabParticle>().Emitter.OnTrigger;
							if(evt != null)
							{
								evt(go, trigEveArgs);
							}
						};
					};
					// Collecting restores the same state the template handler sets, so a reused
					// object always starts from flight mode.
					pool.CollectEvent += delegate(GameObject obj)
					{
						obj.SetActive(false);
						obj.GetComponent<PrefabParticle>().enabled = true;
						obj.GetComponent<TriggerObject>().enabled = false;
						obj.collider.enabled = false;
					};
				
				
					pool.Build(pre,m_Capacity);
					m_CurPool = pool;
					s_Pools[m_Prefab] = pool;
					
					// Destroyed only after Build has cloned it into the pool.
					pre.Destroy();
				}
				else
				{
					m_CurPool = s_Pools[m_Prefab];
					m_CurPool.Capacity = m_Capacity;
				}
			}			
		}
		
		public void Emit()
		{
			// Calls add up: two calls with Count 3 queue 6 launches.
			m_CountLeft += m_Count;
			// Starting at Interval makes the first launch due on the next frame that adds any
			// time, not one full interval later.
			m_CurInterval = m_Interval;
		}
		
		public void DestroyAll()
		{
			m_CurPool.CollectAll();
		}
		
		public void DestroyParticle(GameObject particle)
		{
			if (m_CurPool != null)
			{
				m_CurPool.Collect(particle);
			}
		}
		
		public void DestroyAllParticles()
		{
			if (m_CurPool != null)
			{
				m_CurPool.CollectAll();
			}
		}
		
		#endregion
		
		#region Unity Methods
		
		private Vector3 CalTargetPos()
		{
			// Distance is drawn evenly, so points crowd toward the centre; for example, with a
			// range of 0 to 10, half of them land within 5.
			float radius = Random.Range(m_RadiusMin, m_RadiusMax);
			float angle = Random.Range(0.0f, 2.0f*Mathf.PI);
			
			float posX = transform.position.x + radius * Mathf.Cos(angle);
			float posZ = transform.position.z + radius * Mathf.Sin(angle);
			
			Vector3 targetPos = Vector3.zero;
			targetPos.x = posX;
			targetPos.z = posZ;
			// A ray cast straight down from y 1000 over 2000 units against layer 8 only. When it
			// misses, y stays 0 rather than the emitter height.
			Vector3 from = new Vector3(targetPos.x, 1000.0f, targetPos.z);
			RaycastHit hitInfo;
			if(Physics.Raycast(from, Vector3.down, out hitInfo, 2000.0f, 1<<8))
			{
				targetPos.y = hitInfo.point.y;
			}
			
			return targetPos;
		}
		
		private void Start()
		{
			Init();
		}
		
		private void Update()
		{
			IntervalEmit();
		}
		
		#endregion
		
		#region Private Methods
		
		private void IntervalEmit()
		{
			if (m_CountLeft > 0)
			{
				m_CurInterval += Time.deltaTime;
				// The check is strict and the time resets to 0, not carried over, so at most one
				// launch happens per frame and gaps run a little past Interval.
				if (m_CurInterval > m_Interval)
				{
					EmitParticle();
					m_CurInterval = 0.0f;
					m_CountLeft--;
				}
			}
		}
		
		private void EmitParticle()
		{
			GameObject obj = null;
			if (m_CurPool != null)
			{
				obj = m_CurPool.Generate();
			}
			else
			{
				return;
			}
			
			if (obj != null)
			{
				Vector3 endPos = CalTargetPos();
				// Flight time grows with distance: a point at RadiusMax takes FlyTime, and one at
				// half that distance takes half. With RadiusMax of 0 every launch takes FlyTime.
				obj.GetComponent<PrefabParticle>().OnEmit(transform.position, endPos, m_Height, m_RadiusMax > 0.0f ? (endPos-transform.position).magnitude/m_RadiusMax*m_Time : m_Time, this);
				// OnEmit positions the object before it is shown, so it never appears for a frame
				// at its old place.
				obj.gameObject.SetActive(true);

				if (OnEmit != null)
				{
					OnEmit(obj);
				}
			}
		}
		
		#endregion
	}
}
