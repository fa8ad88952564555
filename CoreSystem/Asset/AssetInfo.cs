/*
 * Tracks the lifetime of one cached asset: sources and every object handed out from it are held
 * through weak references, and dependent assets register counted links. The entry stays alive
 * while it is immortal, any tracked reference is still alive, or any link remains. CheckAlive
 * tests only IsAlive, so destroyed Unity objects still count as alive until ClearUnused removes
 * them. Each added object or source also extends a life time value, boosted by how often additions
 * happen and capped at 1800.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;

namespace CoreSystem.Asset
{
    /// <summary>
    /// A source info
    /// </summary>
    [Serializable]
    public class AssetInfo
    {
        public int assetId = 0;
        public bool immortal = false;                                       // 是否不可回收
        public UnityEngine.Object asset = null;                             // 源资源
        /// <summary>
        /// Returns the source objects still reachable and not destroyed, or null rather than an
        /// empty array when none remain.
        /// </summary>
        public UnityEngine.Object[] sources
        {
            get
            {
                // Collect unused
                m_TempObjects.Clear();
                for (int i = 0; i < m_SourceList.Count; ++i)
                {
                    WeakReference wr = m_SourceList[i];
                    UnityEngine.Object obj = wr.Target as UnityEngine.Object;
                    if (wr.IsAlive && obj != null)
                    {
                        m_TempObjects.Add(obj);
                    }
                }
                // For performance
                if (m_TempObjects.Count == 0)
                {
                    return null;
                }
                UnityEngine.Object[] temp = m_TempObjects.ToArray();
                m_TempObjects.Clear();
                return temp;
            }
            // Replacing sources first takes the previous source references out of the user list,
            // then adds the new ones to both lists, so sources count as users for liveness; each
            // new source also counts as one addition toward the life time.
            set
            {
                // Remove outdated objects
                for (int i = 0; i < m_SourceList.Count; ++i)
                {
                    m_ObjectList.Remove(m_SourceList[i]);
                }
                // Clear
                m_SourceList.Clear();
                if (value == null)
                {
                    return;
                }
                // Record new sources
                for (int i = 0; i < value.Length; ++i)
                {
                    m_SourceList.Add(new WeakReference(value[i]));
                }
                m_ObjectList.AddRange(m_SourceList);
                for (int i = m_SourceList.Count; i-- > 0; )
                { OnAddObject(); }
            }
        }
        public bool isAlive
        { get { return CheckAlive(); } }
        public float incrementPower = 1.0f;                                 // 增长值倍率
        public float initialLife = 10.0f;                                   // 初始可存活时间

        /// <summary>
        /// Count per linking asset id; an id stays only while its count is above zero.
        /// </summary>
        protected Map<int, int> m_LinkMap = new Map<int, int>();            // 生命周期绑定的链接引用的assetId
        private float m_CurrentLifeTime = 0.0f;                             // 存活时间
        private float m_LastCheckTime = 0.0f;                               // 最后一次检查时间
        private float m_LastAddTime = 0.0f;                                 // 最后一次增加时间
        private float m_ActiveTimes = 0.0f;                                 // 引发增加的数量
        private List<UnityEngine.Object> m_TempObjects = new List<UnityEngine.Object>();// 缓存源资源列表
        private List<WeakReference> m_SourceList = new List<WeakReference>();           // 记录资源弱引用
        /// <summary>
        /// Holds users plus the same reference objects as m_SourceList through the sources setter;
        /// ClearUnused removes a dead reference from both lists.
        /// </summary>
        private List<WeakReference> m_ObjectList = new List<WeakReference>();           // 记录使用者弱引用
        private List<WeakReference> m_NeedRemoved = new List<WeakReference>();          // 缓存使用者待回收列表

        // *********************************************
        // Methods
        // *********************************************

        public AssetInfo(UnityEngine.Object assetObject, UnityEngine.Object[] assetObjects, int id)
        {
            this.assetId = id;
            this.asset = assetObject;
            this.sources = assetObjects;

            this.m_CurrentLifeTime = initialLife;
            this.m_LastCheckTime = Time.time;
            this.m_LastAddTime = Time.time;
        }

        public virtual void AddObject(object newObject)
		{
            if (newObject == null)
            {
                return;
            }
            m_ObjectList.Add(new WeakReference(newObject));
            OnAddObject();
		}

        public virtual void AddObject(object[] newObjects)
        {
            if (newObjects == null)
            {
                return;
            }
            foreach (object newObject in newObjects)
            {
                AddObject(newObject);
            }
        }

        /// <summary>
        /// Two AddLink(7) calls leave 7 at a count of 2; RemoveLink then needs two calls before the
        /// id disappears and stops keeping this entry alive.
        /// </summary>
        public void AddLink(int assetId)
        {
            if (!m_LinkMap.ContainsKey(assetId))
            {
                m_LinkMap.Add(assetId, 0);
            }
            m_LinkMap[assetId] = m_LinkMap[assetId] + 1;
        }

        public void RemoveLink(int assetId)
        {
            // Unknown ids are ignored, so extra removals cannot drive a count negative.
            if (!m_LinkMap.ContainsKey(assetId))
            {
                return;
            }
            int nextValue = m_LinkMap[assetId];
            --nextValue;
            if (nextValue > 0)
            {
                m_LinkMap[assetId] = nextValue;
            }
            else
            {
                m_LinkMap.Remove(assetId);
            }
        }

        /// <summary>
        /// Iteration stops at the first link for which the handler returns true.
        /// </summary>
        public void ForeachLink(Param2ReturnHandler<int, int, bool> handler)
        {
            m_LinkMap.Begin();
            while (m_LinkMap.Next())
            {
                if (handler(m_LinkMap.Key, m_LinkMap.Value))
                {
                    return;
                }
            }
        }

        public void ClearUnused()
		{
            m_NeedRemoved.Clear();
            int counter = m_ObjectList.Count;
            for (int i = 0; i < counter; ++i)
            {
                WeakReference wr = m_ObjectList[i];
                // A reference is pruned when its target is collected, or when it is a Unity object
                // that has been destroyed, which the engine's overloaded == reports as null.
                if (!wr.IsAlive || wr.Target == null)
                {
                    m_NeedRemoved.Add(wr);
                }
                else if (wr.Target is UnityEngine.Object && (wr.Target as UnityEngine.Object) == null)
                {
                    m_NeedRemoved.Add(wr);
                }
            }
            // Removal runs as a second pass over the gathered list so m_ObjectList is not changed
            // while being scanned.
            counter = m_NeedRemoved.Count;
            for (int i = 0; i < counter; ++i)
            {
                m_ObjectList.Remove(m_NeedRemoved[i]);
                m_SourceList.Remove(m_NeedRemoved[i]);
            }
            m_NeedRemoved.Clear();
		}

        protected virtual bool CheckAlive()
		{
            if (immortal)
            {
                return true;
            }
            // Each call subtracts the time since the previous check from the life time, so reading
            // isAlive changes state, yet the result depends only on immortal, live references and
            // links.
            float deltaTime = Time.time - m_LastCheckTime;
            m_LastCheckTime = Time.time;

            m_CurrentLifeTime -= deltaTime;
            int counter = m_ObjectList.Count;
            for (int i = 0; i < counter; ++i)
            {
                WeakReference wr = m_ObjectList[i];
                if (wr.IsAlive)
                {
                    return true;
                }
            }
            if(m_LinkMap.Count > 0)
            {
                // Include the extern links
                return true;
            }
            return false;
		}

        protected virtual void OnAddObject()
        {
            float interval = Time.time - m_LastAddTime;
            m_LastAddTime = Time.time;

            // Affect by the time gap
            float calcTime = (m_ActiveTimes + 1.0f) * 0.1f + interval;
            m_CurrentLifeTime += incrementPower * calcTime;
            // Upper bound
            m_CurrentLifeTime = Mathf.Min(1800, m_CurrentLifeTime);
            m_ActiveTimes++;
        }
    }
}
