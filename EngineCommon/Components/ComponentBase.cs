using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    /// <summary>
    /// 组件基础行为接口。
    /// </summary>
    [HideInInspector]
    public abstract class ComponentBase : MonoBehaviour
    {
        public virtual void Copy(ComponentBase srcComponent)
        { }

        public string rootBoneName 
        {
            get
            {
                return m_RootBoneName;
            }
        }

        public bool isVisible
        {
            get
            {
                if(m_AnySkinRender == null)
                    return false;
                return m_AnySkinRender.isVisible;
            }
        }

        public List<ComponentBase> components
        {
            get
            {
                return m_ComponentList;
            }
        }

        /// <summary>
        /// Awake is called when the script instance is being loaded.
        /// </summary>
        protected virtual void Awake()
        {
            // The component list is rebuilt on every Awake, telling each sibling ComponentBase
            // about this one.
            m_RootBoneName = CoreSystem.App.AppInstance.rootBoneName;
            m_ComponentList.Clear();
            ComponentBase[] components = gameObject.GetComponents<ComponentBase>();
            for (int i = 0; i < components.Length; ++i)
            {
                ComponentBase c = components[i];
                c.OnComponentAdded(this);

                if (!m_ComponentList.Contains(c))
                    m_ComponentList.Add(c);
            }

            // Added explicitly in case GetComponents did not include this instance.
            if (!m_ComponentList.Contains(this))
                m_ComponentList.Add(this);

            // Runs last, after the sibling list is complete.
            CoreSystem.Components.SerializedComponent.Deserialize(this);
        }

        /// <summary>
        /// Start is called just before any of the Update methods is called the first time.
        /// </summary>
        protected virtual void Start()
        { }

        /// <summary>
        /// This function is called when the object becomes enabled and active.
        /// </summary>
        protected virtual void OnEnable()
        { this.useGUILayout = false; }

        /// <summary>
        /// This function is called when the behaviour becomes disabled () or inactive.
        /// </summary>
        protected virtual void OnDisable()
        { }

        /// <summary>
        /// Reset is called when the user hits the Reset button in the Inspector's context menu or when adding the component the first time. This function is only called in editor mode. Reset is most commonly used to give good default values in the Inspector
        /// </summary>
        protected virtual void Reset()
        {
            // When a second instance of the same type is added, a DeleteComponent removes the
            // extra, sparing the first one.
            Component[] components = GetComponents(GetType());
            if (components.Length > 1)
            {
                DeleteComponent dc = gameObject.AddComponent<DeleteComponent>();
                dc.excludeComponent = components[0];
                dc.deleteType = GetType();
            }
        }

        /// <summary>
        /// This function is called when the MonoBehaviour will be destroyed.
        /// </summary>
        protected virtual void OnDestroy()
        {
            // Each sibling is told, so it can drop this component from its own list.
            for (int i = 0; i < m_ComponentList.Count; ++i)
            {
                ComponentBase c = m_ComponentList[i];
                c.OnComponentRemoved(this);
            }
            m_ComponentList.Clear();
        }

        /// <summary>
        /// Called when a component was added to the gameobject
        /// </summary>
        protected virtual void OnComponentAdded(ComponentBase component)
        {
            if (!m_ComponentList.Contains(component))
                m_ComponentList.Add(component);
        }

        /// <summary>
        /// Called when a component was removed from the gameobject
        /// </summary>
        protected virtual void OnComponentRemoved(ComponentBase component)
        {
            m_ComponentList.Remove(component);
        }

        /// <summary>
        /// Called when a child has been attached/detached.
        /// </summary>
        public virtual void OnChildAdded(Transform newTransform, bool temporary)
        {}

        /// <summary>
        /// Called when a child has been attached/detached.
        /// </summary>
        public virtual void OnChildRemoved(Transform delTransform, bool temporary)
        {}

        internal virtual void OnPreSkinChanged(GameObject newSkinObject)
        { }

        /// <summary>
        /// Remembers the first renderer for visibility checks.
        /// </summary>
        /// <param name="renderers"></param>
        internal virtual void OnPostSkinChanged(Renderer[] renderers)
        {
            // An empty or null array keeps the previous renderer.
            if (renderers != null && renderers.Length > 0)
                m_AnySkinRender = renderers[0];
        }

        internal virtual void OnAnimationSetChanged(AnimationClip[] clips)
        { }

        internal virtual void OnPhysicsEnabled()
        { }

        internal virtual void OnPhysicsDisabled()
        { }

        private string m_RootBoneName = string.Empty;

        private Renderer m_AnySkinRender = null;

        private List<ComponentBase> m_ComponentList = new List<ComponentBase>();
    }
}
