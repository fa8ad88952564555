// Stand-in for Unity's GameObject, written for this project's host; not Unity's code.
// Keeps its components and its place in the transform tree, runs the behaviours' lifecycle
// (Awake/OnEnable/OnDisable/OnDestroy) as it is activated and destroyed, and sends messages by
// reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_DontDestroyOnLoad = false;
        /// <summary>Set on the root of a prefab asset read from a bundle, which is in no scene.</summary>
        internal bool m_IsAsset = false;
        private bool m_ActiveSelf = true;
        private readonly Transform m_Transform;

        /// <summary>
        /// Any int is kept as the layer, unlike Unity, which accepts only layers 0 to 31 and logs
        /// an error otherwise.
        /// </summary>
        public int layer = 0;
        /// <summary>
        /// Any string is kept as the tag, unlike Unity, which throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        public bool isStatic = false;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            PlayerLoop.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type type in components)
                AddComponent(type);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed || m_IsAsset)
                    return false;
                Transform parent = m_Transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (value == m_ActiveSelf)
                return;
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            if (wasActive != activeInHierarchy)
                PropagateActivation(value);
        }

        /// <summary>Awakes and enables, or disables, the behaviours below a changed node.</summary>
        internal void PropagateActivation(bool active)
        {
            foreach (Component component in m_Components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null || behaviour.m_Destroyed)
                    continue;
                if (active)
                {
                    Wake(behaviour);
                }
                else
                {
                    if (behaviour.enabled)
                        behaviour.CallDisable();
                    PlayerLoop.StopCoroutines(behaviour);
                }
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf)
                    child.gameObject.PropagateActivation(active);
            }
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                PlayerLoop.Register(behaviour);
                if (activeInHierarchy)
                    Wake(behaviour);
            }
            return component;
        }

        /// <summary>Awakes the behaviour once, then enables it if it and this object still are.</summary>
        private void Wake(MonoBehaviour behaviour)
        {
            behaviour.AwakeOnce();
            if (behaviour.enabled && !behaviour.m_Destroyed && activeInHierarchy)
                behaviour.CallEnable();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (!component.m_Destroyed && type.IsInstanceOfType(component))
                    return component;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (!component.m_Destroyed && component is T)
                    return (T)(object)component;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            CollectOwn(result);
            return result.ToArray();
        }

        private void CollectOwn<T>(List<T> result)
        {
            foreach (Component component in m_Components)
            {
                if (!component.m_Destroyed && component is T)
                    result.Add((T)(object)component);
            }
        }

        public Component[] GetComponents(Type type)
        {
            return m_Components.FindAll(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray();
        }

        /// <summary>The first one on this object or, depth first, on an active child.</summary>
        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>
        /// An active object by name, or by a path of names from a root joined with '/'; a leading
        /// '/' asks for a root.
        /// </summary>
        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in PlayerLoop.GameObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (slash < 0 && go.name == path && (path == name || go.transform.parent == null))
                    return go;
                if (slash >= 0 && go.transform.parent == null && go.name == first)
                {
                    Transform found = go.transform.Find(path.Substring(slash + 1));
                    if (found != null && found.gameObject.activeInHierarchy)
                        return found.gameObject;
                }
            }
            return null;
        }

        /// <summary>An object with the primitive's mesh, collider and renderer; the mesh holds no vertices.</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            Mesh mesh = new Mesh();
            mesh.name = type.ToString();
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            // Every other type gets a MeshCollider on the empty mesh here, while Unity gives a
            // Cylinder a CapsuleCollider.
            if (type == PrimitiveType.Cube)
                go.AddComponent<BoxCollider>();
            else if (type == PrimitiveType.Sphere)
                go.AddComponent<SphereCollider>();
            else if (type == PrimitiveType.Capsule)
                go.AddComponent<CapsuleCollider>();
            else
                go.AddComponent<MeshCollider>().sharedMesh = mesh;
            // The material's shader is null, unlike Unity, which gives a primitive its default
            // material with a shader.
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
            return go;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectInChildren(result, includeInactive);
            return result.ToArray();
        }

        internal void CollectInChildren<T>(List<T> result, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            CollectOwn(result);
            foreach (Transform child in m_Transform.m_Children)
                child.gameObject.CollectInChildren(result, includeInactive);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        private bool Broadcast(string methodName, object parameter)
        {
            if (!activeInHierarchy)
                return false;
            bool received = Deliver(methodName, parameter);
            foreach (Transform child in m_Transform.m_Children.ToArray())
                received |= child.gameObject.Broadcast(methodName, parameter);
            return received;
        }

        /// <summary>Calls the named method, of any access, on each behaviour of this object.</summary>
        private bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy)
                return false;
            bool received = false;
            foreach (Component component in m_Components.ToArray())
            {
                if (!(component is MonoBehaviour) || component.m_Destroyed)
                    continue;
                MethodInfo method = PlayerLoop.FindMethod(component.GetType(), methodName);
                if (method == null)
                    continue;
                received = true;
                ParameterInfo[] parameters = method.GetParameters();
                object result = method.Invoke(component, parameters.Length == 0 ? null : new object[] { value });
                if (result is System.Collections.IEnumerator)
                    ((MonoBehaviour)component).StartCoroutine((System.Collections.IEnumerator)result);
            }
            return received;
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed)
                return;
            foreach (Transform child in m_Transform.m_Children.ToArray())
                child.gameObject.DestroyNow();
            bool active = activeInHierarchy;
            for (int i = m_Components.Count - 1; i >= 0; --i)
            {
                MonoBehaviour behaviour = m_Components[i] as MonoBehaviour;
                if (behaviour != null && !behaviour.m_Destroyed)
                {
                    behaviour.Teardown(active);
                    // Gone with its object: taking the object off its parent wakes none of them.
                    behaviour.m_Destroyed = true;
                }
            }
            m_Transform.SetParentRaw(null);
            m_Transform.m_Destroyed = true;
            base.DestroyNow();
            PlayerLoop.Unregister(this);
        }

        /// <summary>Copies this tree, the way Instantiate does, and wakes the copy.</summary>
        internal GameObject Clone()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CloneTree(map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs)
                SerializedCopy.CopyFields(pair.Key, pair.Value, map);
            copy.name = name + "(Clone)";
            if (copy.activeInHierarchy)
                copy.PropagateActivation(true);
            return copy;
        }

        private GameObject CloneTree(Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(name);
            copy.m_ActiveSelf = m_ActiveSelf;
            copy.layer = layer;
            copy.tag = tag;
            copy.isStatic = isStatic;
            map[this] = copy;
            map[m_Transform] = copy.m_Transform;
            copy.m_Transform.localPosition = m_Transform.localPosition;
            copy.m_Transform.localRotation = m_Transform.localRotation;
            copy.m_Transform.localScale = m_Transform.localScale;
            foreach (Component component in m_Components)
            {
                if (component is Transform || component.m_Destroyed)
                    continue;
                Component c = (Component)Activator.CreateInstance(component.GetType(), true);
                c.m_GameObject = copy;
                copy.m_Components.Add(c);
                if (c is MonoBehaviour)
                    PlayerLoop.Register((MonoBehaviour)c);
                map[component] = c;
                pairs.Add(new KeyValuePair<Component, Component>(component, c));
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                GameObject childCopy = child.gameObject.CloneTree(map, pairs);
                childCopy.m_Transform.SetParentRaw(copy.m_Transform);
            }
            return copy;
        }
    }
}
