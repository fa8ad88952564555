/*
 * Keeps one pool of effect instances for each effect path, keyed by a hash of that path, and loads
 * their assets through one queue loader. Add and AddFixed store a null placeholder and queue a
 * request. When the loader reports the assets, OnAssetLoaded builds a PoolGenerator under its own
 * holder object and replaces the placeholder. Generate and Collect then move instances in and out
 * of that pool. ReAdd swaps the set of pools while keeping those still listed and the fixed ones,
 * and Clear drops all of them. Pooled objects learn how to return themselves through a delegate
 * passed in the OnPoolBuild message.
 */
#region

using System;
using System.Collections.Generic;
using System.Reflection;
using CoreSystem.Asset;
using EngineCommon.Basis;
using UnityEngine;
using Debug = CoreSystem.Assistant.DebugHelper;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using CoreSystem.Utility;

#endregion

namespace EngineCommon.Components
{
    /// <summary>
    /// The pool effect manager.
    /// </summary>
    public sealed class EffectPoolManager
    {
        /// <summary>
        /// Root for every pool's holder object; Build creates it with an ImmortalComponent when
        /// none has been assigned.
        /// </summary>
        public Transform parentNode = null;

        /// <summary>
        /// A null value means the path has been requested but its pool is not built yet; Generate
        /// returns null and Add returns false while this lasts.
        /// </summary>
        Map<int, PoolGenerator<GameObject>> m_PoolMap = new Map<int, PoolGenerator<GameObject>>();

        /// <summary>
        /// Created once from the first object that exposes a one-argument OnPoolBuild method, then
        /// shared by every pool and instance.
        /// </summary>
        static System.Delegate ms_DestroyDelegate = null;

        /// <summary>
        /// Cached separately from the collect delegate, because here the bound method deactivates
        /// the object instead of returning it to a pool.
        /// </summary>
        static System.Delegate ms_DisabledDelegate = null;

        /// <summary>
        /// Paths added through AddFixed; their pools survive ReAdd even when the new path set
        /// leaves them out.
        /// </summary>
        List<string> m_KeepList = new List<string>();

        AssetQueueLoader m_QueueLoader = new AssetQueueLoader();

        public event DefaultHandler CompletedEvent;

        /// <summary>
        /// Gets the percentage.
        /// </summary>
        /// <value>
        /// The percentage.
        /// </value>
        public float percentage
        {
            // Progress and completion come straight from the queue loader, so they reflect only
            // requests made since its last reset.
            get { return m_QueueLoader.percentage; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is completed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is completed; otherwise, <c>false</c>.
        /// </value>
        public bool isCompleted
        {
            get { return m_QueueLoader.isCompleted; }
        }

        static EffectPoolManager ms_This = null;

        public static EffectPoolManager Instance
        {
            get
            {
                // Created lazily on first access, with no lock.
                if (ms_This == null)
                    ms_This = new EffectPoolManager();
                return ms_This;
            }
        }

        /// <summary>
        /// Generate effect object from global effect pool.
        /// </summary>
        /// <param name="effectPath">Effect path of pool.</param>
        /// <returns>Return <c>null</c> if has on enough effect can be generated from the pool. Otherwise return an object.</returns>
        public GameObject Generate(string effectPath)
        {
            int assetId = GetAssetId(effectPath);
            PoolGenerator<GameObject> poolGenerator = null;
            // Also fails while the entry is still a loading placeholder.
            if (!m_PoolMap.TryGetValue(assetId, out poolGenerator) || poolGenerator == null)
                return null;

            GameObject result = poolGenerator.Generate();
            if (result == null)
                return null;

            // The object is activated before OnPoolGenerate is sent, and receivers get the pool's
            // asset id, which they can use to hand the object back later.
            result.SetActive(true);
            SendPoolGenerateMessage(result, assetId);
            return result;
        }

        /// <summary>
        /// Collect effect object to global effect pool.
        /// </summary>
        /// <param name="effectPath">Effect path of pool.</param>
        /// <param name="go">Effect object.</param>
        public bool Collect(string effectPath, GameObject go)
        {
            int assetId = GetAssetId(effectPath);
            PoolGenerator<GameObject> poolGenerator = null;
            // A loading placeholder passes this check, and DoCollect then rejects it.
            if (!m_PoolMap.TryGetValue(assetId, out poolGenerator))
                return false;

            return DoCollect(poolGenerator, go);
        }

        /// <summary>
        /// Add effect object's resource and create a pool for it.
        /// </summary>
        /// <param name="effectPath">Effect path of pool.</param>
        /// <param name="effectInfo">Pool's size.</param>
        /// <returns>If pool of <c>effectPath</c> is loading, return <c>false</c>, otherwise return <c>true</c>.</returns>
        public bool Add(string effectPath, PoolEffectInfo effectInfo)
        {
            int assetId = GetAssetId(effectPath);
            PoolGenerator<GameObject> poolGenerator = null;
            if (m_PoolMap.TryGetValue(assetId, out poolGenerator))
            {
                if (poolGenerator == null)
                    return false;

                // Capacity only grows: asking for 3 on a pool of capacity 5 keeps 5, while asking
                // for 8 raises it to 8.
                if (effectInfo.count > poolGenerator.Capacity)
                    poolGenerator.Capacity = effectInfo.count;
                return true;
            }
            else
            {
                // The placeholder is stored before the request, so a second Add for the same path
                // gets false instead of queueing a duplicate load.
                m_PoolMap.Add(assetId, null);
                m_QueueLoader.Request(effectPath, effectInfo.count, new PoolEffectData(assetId, effectInfo));
                return true;
            }
        }

        /// <summary>
        /// Add effect object's resource and create a pool for it.
        /// </summary>
        /// <param name="effectPaths">Effect path map of pool.</param>
        /// <returns>The pairs whose path is empty or whose pool is loading, or <c>null</c> if there are none.</returns>
        public Map<string, PoolEffectInfo> Add(Map<string,PoolEffectInfo> effectPaths)
        {
            Map<string, PoolEffectInfo> result = null;
            effectPaths.Begin();
            while(effectPaths.Next())
            {
                // Empty paths are never requested; they are handed back in the result map together
                // with the paths whose pools were still loading.
                if(effectPaths.Key == string.Empty)
                {
                    if(result == null)
                        result = new Map<string, PoolEffectInfo>();
                    result.Add(effectPaths.Key, effectPaths.Value);
                    continue;
                }

                if(!Add(effectPaths.Key, effectPaths.Value))
                {
                    if (result == null)
                        result = new Map<string, PoolEffectInfo>();
                    result.Add(effectPaths.Key, effectPaths.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Reset pool paths.
        /// </summary>
        /// <param name="effectPaths">Effect path map of pool.</param>
        public Map<string, PoolEffectInfo> ReAdd(Map<string, PoolEffectInfo> effectPaths)
        {
            if(effectPaths == null)
                Debug.LogException(new ArgumentNullException("effectPaths"));

            // Drops pending requests; a placeholder for a path that stays listed is discarded
            // below, so Add requests it again.
            m_QueueLoader.Reset();

            // A pool is kept when its path is listed again and already built, or when its path is
            // fixed; in the fixed case even a placeholder is kept.
            List<int> unchangedList = new List<int>();
            effectPaths.Begin();
            while (effectPaths.Next())
            {
                string effectPath = effectPaths.Key;
                int assetId = GetAssetId(effectPath);
                PoolGenerator<GameObject> poolGenerator = null;
                if (m_PoolMap.TryGetValue(assetId, out poolGenerator) && poolGenerator != null)
                    unchangedList.Add(assetId);
            }

            for (int i = 0; i < m_KeepList.Count; ++i)
            {
                int assetId = GetAssetId(m_KeepList[i]);
                if (m_PoolMap.ContainsKey(assetId))
                    unchangedList.Add(assetId);
            }

            List<int> discardList = new List<int>();
            m_PoolMap.Begin();
            while(m_PoolMap.Next())
            {
                if (!unchangedList.Contains(m_PoolMap.Key))
                    discardList.Add(m_PoolMap.Key);
            }

            // Each dropped pool releases its instances and destroys its holder object;
            // placeholders have neither and are just removed from the map.
            for (int i = 0; i < discardList.Count; ++i)
            {
                int assetId = discardList[i];
                PoolGenerator<GameObject> poolGenerator = m_PoolMap[assetId];
                if(poolGenerator != null)
                {
                    poolGenerator.Clear();
                    Transform parentTrans = poolGenerator.appendData as Transform;
                    if (parentTrans != null)
                        CoreUtility.Destroy(parentTrans.gameObject);
                }
                m_PoolMap.Remove(assetId);
            }
            // Listed paths that were kept only get a capacity check, while dropped or new ones are
            // queued to load again.
            return Add(effectPaths);
        }

        /// <summary>
        /// Clears all pools.
        /// </summary>
        public void Clear()
        {
            m_PoolMap.Begin();
            while (m_PoolMap.Next())
            {
                if (m_PoolMap.Value == null)
                    continue;

                // The holder is the instances' parent, so destroying it also removes any pooled
                // objects still parented there.
                if (m_PoolMap.Value.appendData != null)
                {
                    Transform parentTrans = m_PoolMap.Value.appendData as Transform;
                    if(parentTrans != null)
                        CoreUtility.Destroy(parentTrans.gameObject);
                }
                m_PoolMap.Value.Clear();
            }
            m_PoolMap.Clear();
            m_QueueLoader.Reset();
        }

        /// <summary>
        /// Hooks OnAssetLoaded to the loader's per-asset event and starts it with TouchCompleted as
        /// the completion callback, which raises CompletedEvent. With auto-reset on, the loader can
        /// be reused for later requests.
        /// </summary>
        public void Build()
        {
            if (parentNode == null)
            {
                parentNode = new GameObject("EffectPoolRoot").transform;
                parentNode.gameObject.AddComponent<CoreSystem.Components.ImmortalComponent>();
            }
            m_QueueLoader.ImmeLoadedEvent += OnAssetLoaded;
            m_QueueLoader.isAutoReset = true;
            m_QueueLoader.Begin(TouchCompleted);
        }

        /// <summary>
        /// Add fixed effect object's resource and create a pool for it. Fixed pool will not be cleared by : ReAdd(...)
        /// </summary>
        /// <param name="effectPath">Effect path of pool.</param>
        /// <param name="effectInfo">Pool's size.</param>
        /// <returns>If pool of <c>effectPath</c> is loading, return <c>false</c>, otherwise return <c>true</c>.</returns>
        public bool AddFixed(string effectPath, PoolEffectInfo effectInfo)
        {
            // The path is recorded only when Add succeeded, so a path whose pool is still loading
            // is not marked fixed.
            if(Add(effectPath, effectInfo))
            {
                m_KeepList.Add(effectPath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used for effects placed directly in a scene rather than built by a pool. The OnPoolBuild
        /// broadcast reaches the object and its children and passes a delegate that deactivates
        /// them instead of collecting them. Returns false when no suitable receiver is found.
        /// </summary>
        public static bool BroadcasBuildByDisabled(GameObject go)
        {
            if(ms_DisabledDelegate != null)
            {
                go.BroadcastMessage("OnPoolBuild", ms_DisabledDelegate, SendMessageOptions.DontRequireReceiver);
                return true;
            }

            // Reflection runs only until the delegate is cached. It scans every component,
            // including those on inactive children, for a one-parameter OnPoolBuild and takes the
            // delegate type of that parameter; if several exist, the last one found wins.
            MethodInfo[] methodInfos = RuntimeHelper.GetMethodInfos(go.GetComponentsInChildren<Component>(true), "OnPoolBuild", 1);
            if (methodInfos.Length == 0)
                return false;
            Type delegateType = null;

            for (int i = 0; i < methodInfos.Length; ++i)
            {
                MethodInfo methodInfo = methodInfos[i];
                ParameterInfo[] parameters = methodInfo.GetParameters();
                for (int j = 0; j < parameters.Length; ++j)
                {
                    ParameterInfo pi = parameters[j];
                    if (pi.ParameterType.IsSubclassOf(typeof(Delegate)))
                        delegateType = pi.ParameterType;
                }
            }
            if (delegateType == null)
                return false;

            var ins = typeof (EffectPoolManager).GetMethod("OnDestroyByDisabled",
                BindingFlags.Static | BindingFlags.NonPublic);
            ms_DisabledDelegate = Delegate.CreateDelegate(delegateType, ins);

            // This call recurses at most once, because the delegate is now set and the cached
            // branch sends the message and returns.
            return BroadcasBuildByDisabled(go);
        }

        int GetAssetId(string filePath)
        {
            // Pools are keyed by this hash alone, so two paths with the same hash share one entry.
            return StringHelper.PathHashCode(filePath);
        }

        static void OnDestroyByDisabled(GameObject go, int assetId)
        {
            CoreUtility.SetActive(go, false);
        }

        static void OnDestroyMethod(GameObject go, int assetId)
        {
            // Bound into the collect delegate; receivers that invoke it with their object and the
            // id from OnPoolGenerate return the object to the singleton's pool.
            Instance.Collect(go, assetId);
        }

        bool Collect(GameObject go, int assetId)
        {
            PoolGenerator<GameObject> poolGenerator = null;
            if (!m_PoolMap.TryGetValue(assetId, out poolGenerator))
                return false;

            return DoCollect(poolGenerator, go);
        }

        bool DoCollect(PoolGenerator<GameObject> poolGenerator, GameObject go)
        {
            // A null generator means the pool is still loading, so the object is left where it is.
            if(poolGenerator == null)
                return false;

            if (!poolGenerator.Collect(go))
                return false;

            Transform parent = parentNode;
            // Collected objects go back under their pool's holder, and under the root only when
            // the pool has no holder.
            if (poolGenerator.appendData != null)
            {
                parent = poolGenerator.appendData as Transform;
            }
            go.transform.parent = parent;

            // OnPoolCollect is sent while the object is still active, before it is deactivated.
            SendPoolCollectMessage(go);
            go.SetActive(false);
            return true;
        }

        void OnAssetLoaded(AssetEventArgs args)
        {
            if (args.result == null)
                return;

            // The request data set in Add links this result to its map key and pool settings.
            PoolEffectData effectData = (PoolEffectData)args.data;
            int assetId = effectData.assetId;
            // The entry is missing if ReAdd or Clear removed it while the load was in flight; the
            // loaded result is then left unused.
            if (!m_PoolMap.ContainsKey(assetId))
            {
                Debug.LogError("Effect pool error, can not found asset in pool.");
                return;
            }

            // Each pool gets a holder named after the asset, so its instances are grouped under
            // the root.
            Transform parentTrans = new GameObject(args.result.name).transform;
            parentTrans.parent = parentNode;

            PoolGenerator<GameObject> poolGenerator = new PoolGenerator<GameObject>();
            poolGenerator.appendData = parentTrans;
            poolGenerator.growStep = effectData.info.growStep;
            poolGenerator.TemplateEvent += go =>
            {
                // Unity adds a "(Clone)" suffix to instantiated objects, and it is removed here so
                // the pooled object keeps the asset's name.
                go.name = go.name.Replace("(Clone)", "");
                if (parentTrans != null)
                {
                    go.transform.parent = parentTrans;
                }
                ValidateCollisionObject(go.transform);
                // Activation is brief, so OnPoolBuild receivers run on an active object; each
                // instance is stored inactive.
                go.SetActive(true);
                SendPoolBuildMessage(go);
                go.SetActive(false);
            };
            poolGenerator.BuildEvent += go =>
            {
                if (parentTrans != null)
                {
                    go.transform.parent = parentTrans;
                }
                ValidateCollisionObject(go.transform);
                go.SetActive(true);
                SendPoolBuildMessage(go);
                go.SetActive(false);
            };
            poolGenerator.DestroyEvent += go =>
            {
                if (go == null)
                    return false;

                SendPoolDestroyMessage(go);
                // False is returned here both for null objects and after the destroy message has
                // been sent.
                return false;
            };
            if(Debug.IsInEditor)
            {
                poolGenerator.BuildCompletedEvent += first =>
                {
                    Transform trans = poolGenerator.appendData as Transform;
                    // Removes the old count suffix before adding a new one, and the character
                    // before the bracket goes too: "Fire [3/5]" has '[' at index 5, so
                    // Substring(0, 4) gives "Fire", which becomes "Fire [2/5]".
                    int index = trans.name.IndexOf('[');
                    if (index >= 0)
                        trans.name = trans.name.Substring(0, index-1);
                    trans.name = trans.name + " [" + poolGenerator.ResidueCount + "/" + poolGenerator.Capacity + "]";
                };
                if(Debug.IsDebugMode)
                {
                    poolGenerator.GenerateEvent += go =>
                    {
                        Transform trans = poolGenerator.appendData as Transform;
                        int index = trans.name.IndexOf('[');
                        if (index >= 0)
                            trans.name = trans.name.Substring(0, index-1);
                        trans.name = trans.name + " [" + poolGenerator.ResidueCount + "/" + poolGenerator.Capacity + "]";
                    };
                    poolGenerator.CollectEvent += go =>
                    {
                        Transform trans = poolGenerator.appendData as Transform;
                        int index = trans.name.IndexOf('[');
                        if (index >= 0)
                            trans.name = trans.name.Substring(0, index-1);
                        trans.name = trans.name + " [" + poolGenerator.ResidueCount + "/" + poolGenerator.Capacity + "]";
                    };
                }
            }

            // Null results are skipped, so the pool is built only from the loaded GameObjects.
            List<GameObject> buildList = new List<GameObject>();
            foreach (UnityEngine.Object resObj in args.results)
            {
                GameObject effectObj = (GameObject)resObj;
                if(effectObj != null)
                    buildList.Add(effectObj);
            }
            if(poolGenerator.Build(buildList))
            {
                m_PoolMap[assetId] = poolGenerator;
            }
            else
            {
                // If the build fails, the holder is discarded but the null placeholder stays, so
                // Generate returns null and Add returns false for this path until ReAdd or Clear
                // removes the entry.
                CoreUtility.Destroy(parentTrans.gameObject);
            }
        }

        void ValidateCollisionObject(Transform effectTrans)
        {
            if (effectTrans == null)
                return;

            // Every collider in the effect, including those on inactive children, is made a
            // trigger, and those with an attached rigidbody get a CollisionEmitter if they lack
            // one.
            Collider[] colliders = effectTrans.GetComponentsInChildren<Collider>(true);
            for (int i = 0; i < colliders.Length; ++i)
            {
                Collider c = colliders[i];
                c.isTrigger = true;

                if (c.rigidbody == null)
                    continue;

                CollisionEmitter collisionEmitter = c.GetComponent<CollisionEmitter>();
                if (collisionEmitter == null)
                    collisionEmitter = c.gameObject.AddComponent<CollisionEmitter>();
            }
        }

        void SendPoolBuildMessage(GameObject go)
        {
            if(ms_DestroyDelegate != null)
            {
                // SendMessage reaches only components on this object, unlike the broadcast used
                // for scene effects, which also reaches children.
                go.SendMessage("OnPoolBuild", ms_DestroyDelegate, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                // With no delegate cached, one is built from this object's receivers. If it has
                // none, no message is sent and a later object gets the next try.
                if (!RetrieveDestroyDelegate(go))
                    return;

                if (ms_DestroyDelegate == null)
                    return;

                SendPoolBuildMessage(go);
            }
        }

        void SendPoolDestroyMessage(GameObject go)
        {
            go.SendMessage("OnPoolDestroy", SendMessageOptions.DontRequireReceiver);
        }

        void SendPoolGenerateMessage(GameObject go, int pathUniqueId)
        {
            go.SendMessage("OnPoolGenerate", pathUniqueId, SendMessageOptions.DontRequireReceiver);
        }

        void SendPoolCollectMessage(GameObject go)
        {
            go.SendMessage("OnPoolCollect", SendMessageOptions.DontRequireReceiver);
        }

        bool RetrieveDestroyDelegate(GameObject go)
        {
            MethodInfo[] methodInfos = RuntimeHelper.GetMethodInfos(go.GetComponentsInChildren<Component>(true), "OnPoolBuild", 1);
            if (methodInfos.Length == 0)
                return false;
            // As in BroadcasBuildByDisabled, the parameter type of the last matching OnPoolBuild
            // decides the delegate type, but here it is bound to OnDestroyMethod so invoking it
            // collects the object.
            Type delegateType = null;

            for(int i = 0; i < methodInfos.Length; ++i)
            {
                MethodInfo methodInfo = methodInfos[i];
                ParameterInfo[] parameters = methodInfo.GetParameters();
                for(int j = 0; j < parameters.Length; ++j)
                {
                    ParameterInfo pi = parameters[j];
                    if (pi.ParameterType.IsSubclassOf(typeof(Delegate)))
                        delegateType = pi.ParameterType;
                }
            }
            if (delegateType == null)
                return false;

            var ins = typeof (EffectPoolManager).GetMethod("OnDestroyMethod", BindingFlags.Static | BindingFlags.NonPublic);
            ms_DestroyDelegate = Delegate.CreateDelegate(delegateType, ins);
            return true;
        }

        private void TouchCompleted()
        {
            if (CompletedEvent != null)
                CompletedEvent();
        }

        /// <summary>
        /// Travels with each load request, carrying the map key and pool settings; OnAssetLoaded
        /// uses its grow step for the new generator.
        /// </summary>
        struct PoolEffectData
        {
            public int assetId;
            public PoolEffectInfo info;

            public PoolEffectData(int assetId, PoolEffectInfo info)
            {
                this.assetId = assetId;
                this.info = info;
            }
        }
    }
}
