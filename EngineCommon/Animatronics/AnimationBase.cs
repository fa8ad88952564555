/*
 * Defines an abstract animation controller base that binds to a GameObject, keeps per-layer
 * transition flags and current and next state info in maps keyed by layer index, and routes
 * string-named parameter access to abstract integer-hash accessors. Callers are expected to run
 * Initialize with a target, then PostInitialize once GetLayerCount gives the real layer count,
 * before querying per-layer state. Subclasses supply parameter storage, layer count and shutdown,
 * and raise BeginTransitionEvent and EndTransitionEvent through the protected Touch methods.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;

namespace EngineCommon.Animatronics
{
    [Serializable]
    public abstract class AnimationBase  //动画控制核心
    {
        /// <summary>
        /// Read by IsInit; nothing in this class sets it, so raising it is left to subclasses.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected bool m_IsInit = false;

        [HideInInspector]
        [SerializeField]
        protected GameObject m_GameObject = null;

        [SerializeField]
        [HideInInspector]
        protected Transform m_Transform = null;

        /// <summary>
        /// The three per-layer maps are keyed by layer index 0 to GetLayerCount()-1 and get their
        /// entries in PostInitialize.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected Map<int, bool> m_Transitioning = new Map<int, bool>();

        [SerializeField]
        [HideInInspector]
        protected Map<int, AnimationStateInfo> m_NextStateInfo = new Map<int, AnimationStateInfo>();

        [HideInInspector]
        [SerializeField]
        protected Map<int, AnimationStateInfo> m_CurrentStateInfo = new Map<int, AnimationStateInfo>();

        public abstract bool Shutdown();
        public abstract void Reset(int layer, List<int> keepParams);
        public abstract int GetLayerCount();

        public abstract void SetFloat(int id, float val);
        public abstract float GetFloat(int id);
        public abstract void SetBool(int id, bool val);
        public abstract bool GetBool(int id);
        public abstract void SetInteger(int id, int val);
        public abstract int GetInteger(int id);

        /// <summary>
        /// A null target returns false and leaves the cached object and transform untouched;
        /// otherwise the target and its transform back the gameObject and transform properties.
        /// </summary>
        public virtual bool Initialize(GameObject target, System.Object controller, System.Object avatar)
        {
            if (target == null)
                return false;
            m_GameObject = target;
            m_Transform = target.transform;
            return true;
        }

        /// <summary>
        /// Adds one entry per layer: with three layers, keys 0, 1 and 2 get false and a default
        /// state info in each map. GetLayerCount is called on every loop test, so the subclass must
        /// report its layer count by the time this runs.
        /// </summary>
        public virtual void PostInitialize()
        {
            for (int i = 0; i < GetLayerCount(); ++i)
            {
                m_Transitioning.Add(i, false);
                m_CurrentStateInfo.Add(i, default(AnimationStateInfo));
                m_NextStateInfo.Add(i, default(AnimationStateInfo));
            }
        }

        public virtual bool IsInit()
        {
            return m_IsInit;
        }

        public virtual void Update()
        {
        }

        public virtual void LateUpdate()
        {
        }

        /// <summary>
        /// Uses the map indexer directly, unlike the state info getters, so it relies on the layer
        /// having been added in PostInitialize.
        /// </summary>
        public virtual bool IsInTransition(int layer)
        {
            return m_Transitioning[layer];
        }

        /// <summary>
        /// Reads through TryGetValue and returns whatever the out value holds when the layer has no
        /// entry.
        /// </summary>
        public virtual AnimationStateInfo GetCurrentStateInfo(int layer)
        {
            AnimationStateInfo info;
            m_CurrentStateInfo.TryGetValue(layer, out info);
            return info;
        }

        public virtual AnimationStateInfo GetNextStateInfo(int layer)
        {
            AnimationStateInfo info;
            m_NextStateInfo.TryGetValue(layer, out info);
            return info;
        }

        public virtual bool IsTransitionSrc(int layer, AnimationClip clip)
        {
            throw new NotImplementedException("No implement!");
        }

        /// <summary>
        /// Every string overload below hashes through this method, so overriding it changes how all
        /// named parameters map to ids.
        /// </summary>
        public virtual int StringToHash(string name)
        {
            return Animator.StringToHash(name);
        }

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        internal virtual void OnActiveChanged(bool active) { }
        internal virtual void OnAnimationSetChanged(AnimationClip[] clips) { }

        /// <summary>
        /// Each named accessor hashes the name and forwards to the abstract id-based overload, e.g.
        /// SetFloat("Speed", 1f) becomes SetFloat(StringToHash("Speed"), 1f).
        /// </summary>
        public virtual void SetFloat(string name, float val)
        {
            SetFloat(StringToHash(name), val);
        }

        public virtual float GetFloat(string name)
        {
            return GetFloat(StringToHash(name));
        }

        public virtual void SetBool(string name, bool val)
        {
            SetBool(StringToHash(name), val);
        }

        public virtual bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public virtual void SetInteger(string name, int val)
        {
            SetInteger(StringToHash(name), val);
        }

        public virtual int GetInteger(string name)
        {
            return GetInteger(StringToHash(name));
        }

        /// <summary>
        /// Payload for both transition events; isBegin is visible only inside this assembly.
        /// </summary>
        public struct AnimEventArgs
        {
            internal bool isBegin;
            public int layer;
            public int srcStateId;
            public int dstStateId;
            public AnimEventArgs(bool b, int l, int s, int d)
            {
                isBegin = b;
                layer = l;
                srcStateId = s;
                dstStateId = d;
            }
        }

        public event CoreSystem.Basis.Param1Handler<AnimEventArgs> BeginTransitionEvent;
        public event CoreSystem.Basis.Param1Handler<AnimEventArgs> EndTransitionEvent;

        /// <summary>
        /// Invokes subscribers only when at least one is attached, so subclasses can raise
        /// transitions without checking for listeners.
        /// </summary>
        protected void TouchBeginTransition(AnimEventArgs args)
        {
            if (BeginTransitionEvent != null)
                BeginTransitionEvent(args);
        }

        protected void TouchEndTransition(AnimEventArgs args)
        {
            if (EndTransitionEvent != null)
                EndTransitionEvent(args);
        }
    }
}
