/*
 * Loads assets from Unity asset bundles described by a database bundle, resolving each bundle to a
 * local file or the packaged app location. Initialization runs in a fixed order: PreInitialize
 * picks the asset source and starts a coroutine that downloads the database. That coroutine then
 * calls OnPreInitialize, and PostInitialize loads the basis list and then the preload list one
 * asset at a time before TouchInitialized. An object load goes through RecursiveLoadObject, which
 * records a PendingInfo for the object and for each dependency it must wait on; as dependency
 * events pass through PushLoadEvent, ProcessPendingInfo releases waiting loads to
 * ProcessLoadedObject and PostProcessLoaded, which download, clone and publish. Scenes follow a
 * separate coroutine path that keeps one scene bundle alive until the next scene replaces it.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using CoreSystem;
using CoreSystem.App;
using CoreSystem.Basis;


namespace CoreSystem.Asset
{
    /// <summary>
    /// Asset loader keyed by AssetBundleDatabase ids. It holds back a bundle until every dependency
    /// bundle it waits on has reported Loaded or LoadFailed.
    /// </summary>
    public class AssetBundleLoader : AssetLoader
    {
        /// <summary>
        /// When true, AbsoluteUrl always targets the packaged app location; when false it uses a
        /// file under the local path if one exists.
        /// </summary>
        public bool useAppAsset
        {
            get
            {
                return m_UseAppAsset;
            }
            set
            {
                m_UseAppAsset = value;
            }
        }

        /// <summary>
        /// Assigning a database directly also clears m_UseAppAsset, so URL resolution becomes
        /// local-first.
        /// </summary>
        public AssetBundleDatabase database
        {
            get
            {
                return m_Database;
            }
            set
            {
                m_Database = value;
                m_UseAppAsset = false;
            }
        }

        protected override void PreInitialize()
        {
            // Version strings are turned into numbers so they compare numerically rather than as
            // text.
            uint appVersion = Assistant.StringHelper.GetVersionNumber(AppStarter.Instance.appVersion);
            uint localVersion = Assistant.StringHelper.GetVersionNumber(AppStarter.Instance.localVersion);
            // App assets stay in use unless the local version number is strictly greater. For
            // example, local 6 against app 5 switches to local-first, while local 5 against app 5
            // keeps app assets.
            m_UseAppAsset = localVersion <= appVersion;

            m_DatabasePath = AssetBundleDatabase.databasePath;
            m_LibraryPath = AssetBundleDatabase.libraryPath;
            // The database loads asynchronously. ProcessLoadedDatabase calls OnPreInitialize only
            // after the download ends, and until then m_Database is set only if the database
            // setter was used.
            AppInstance.StartCoroutine(ProcessLoadedDatabase);
        }

        protected override void PostInitialize()
        {
            // Basis and preload loading read m_Database lists directly, so they must run after the
            // database coroutine has finished.
            BeginLoadBasis();
        }

        /// <summary>
        /// If the asset's bundle already has a pending entry, no second request is issued. The
        /// request is queued on that PendingInfo, and PostProcessLoaded serves it from the same
        /// downloaded bundle.
        /// </summary>
        public override int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            // PathToId collapses any path inside a multi-object bundle to that bundle's key, so
            // every item of one multi bundle shares an id and a pending entry.
            int assetId = PathToId(AdjustAssetPath(assetPath));
            PendingInfo pendingInfo = GetPendingInfo(assetId);

            if (pendingInfo != null)
            {
                int handleId = GenerateHandleId();
                AssetDataInfo dataInfo = new AssetDataInfo(assetPath, assetId, handleId, count, appendData, handler);
                dataInfo.outside = true;
                dataInfo.type = AssetEventType.Load;
                pendingInfo.cloneInfoList.Add(dataInfo);
                return dataInfo.handleId;
            }

            return base.LoadObject(assetPath, count, appendData, handler);
        }

        /// <summary>
        /// Returns 0 when the database has no entry for the path; otherwise it returns the handle
        /// that later Loaded or LoadFailed events carry.
        /// </summary>
        protected override int ExecuteLoadObject(string assetPath, int count, object appendData, AssetEventHandler handler, bool outside)
        {
            assetPath = AdjustAssetPath(assetPath);
            int assetId = PathToId(assetPath);
            AssetBundleInfo bundleInfo = m_Database.Get(assetId);

            if (bundleInfo == null)
            {
                Assistant.DebugHelper.LogWarning("Failed to load, Asset does not exist: " + assetPath);
                return 0;
            }

            // A nonzero handle from the strategy means the strategy serves this load itself, so
            // only the Load event is announced here.
            int handleId = strategy.LoadObject(assetPath, count, appendData, handler);
            AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Load, assetPath, assetId, handleId, appendData, handler);
            dataInfo.outside = outside;

            if (handleId != 0)
            {
                PushLoadEvent(dataInfo);
                return handleId;
            }

            // Otherwise a fresh handle is made and the Load event is pushed with the first info. A
            // separate AssetDataInfo built from it then carries count into dependency loading, so
            // changes during that stage do not reach the event already pushed.
            handleId = GenerateHandleId();
            dataInfo.handleId = handleId;
            PushLoadEvent(dataInfo);
            dataInfo = new AssetDataInfo(dataInfo);

            dataInfo.count = count;
            // Load and clone all dependent assetbundle objects.
            RecursiveLoadObject(bundleInfo, dataInfo);

            return handleId;
        }

        /// <summary>
        /// Scene names are looked up lower-cased. Returns 0 when the scene or its bundle is
        /// unknown; otherwise it returns a handle whose Loaded event arrives only after the level
        /// and its scene prefabs are done.
        /// </summary>
        public override int LoadScene(string sceneName, object appendData, AssetEventHandler handler)
        {
            AssetSceneInfo sceneInfo = m_Database.GetSceneInfo(sceneName.ToLower());

            if (sceneInfo == null)
            {
                return 0;
            }

            int assetId = sceneInfo.assetId;
            AssetBundleInfo bundleInfo = m_Database.Get(assetId);
            if (bundleInfo == null)
            {
                return 0;
            }

            int handleId = GenerateHandleId();
            AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Load, sceneInfo.name, assetId, handleId, appendData, handler);
            dataInfo.outside = true;
            PushLoadEvent(dataInfo);
            dataInfo = new AssetDataInfo(dataInfo);
            // A scene produces no clones, so the working info asks for none.
            dataInfo.count = 0;

            // Load the given scene bundle then load the scene in next frame.
            AppInstance.StartCoroutine(ProcessLoadedScene, dataInfo);
            return handleId;
        }

        /// <summary>
        /// Returns false without unloading while the asset is itself pending, or while it is among
        /// the bundles a pending asset depends on, because that pending load still needs it. An
        /// assetId of 0 skips these checks.
        /// </summary>
        public override bool UnloadObject(int assetId, Object assetObject)
        {
            if (assetObject == null)
            {
                return false;
            }

            if (assetId != 0)
            {
                int count = m_PendingInfoList.Count;

                for (int i = 0; i < count; i++)
                {
                    PendingInfo pendingInfo = m_PendingInfoList[i];

                    if (pendingInfo.assetId == assetId)
                    {
                        return false;
                    }

                    List<int> dependents = new List<int>();
                    GetDependents(pendingInfo.assetId, dependents);

                    if (dependents.Contains(assetId))
                    {
                        return false;
                    }
                }
            }

            AssetBundle assetBundle = assetObject as AssetBundle;

            if (assetBundle != null)
            {
                // Unload(false) releases the bundle's file data but leaves objects already loaded
                // from it alive; anything that is not a bundle is destroyed instead.
                assetBundle.Unload(false);
            }
            else
            {
                Assistant.CoreUtility.Destroy(assetObject);
            }

            return true;
        }

        public override void UnloadUnusedAssets(bool deepMode)
        {
            // Frees assets no longer referenced, through Unity's Resources.UnloadUnusedAssets.
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Appends the dependency ids of the first database entry whose id matches. The list is
        /// left unchanged when no entry matches, and the scan is linear over all bundle infos.
        /// </summary>
        public override void GetDependents(int assetId, List<int> dependents)
        {
            int count = m_Database.assetBundleInfos.Count;

            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo item = m_Database.assetBundleInfos[i];

                if (item.id != assetId)
                {
                    continue;
                }

                dependents.AddRange(item.dependents);
                return;
            }
        }

        /// <summary>
        /// Pending bookkeeping is updated before listeners see the event, so a dependency's Loaded
        /// or LoadFailed has already released any main load waiting on it.
        /// </summary>
        public override void PushLoadEvent(AssetDataInfo loadInfo)
        {
            ProcessPendingInfo(loadInfo);
            base.PushLoadEvent(loadInfo);
        }

        public override string AbsoluteUrl(string assetPath)
        {
            assetPath = Assistant.PathHelper.Combine(string.Empty, assetPath);

            // With app assets active, the URL never points at a local file.
            if (m_UseAppAsset)
            {
                return Assistant.PathHelper.AppUrl(assetPath);
            }

            // Check the file which under local AssetBundles directory is exist or not.
            string localFile = AbsolutePath(assetPath);
            if (!File.Exists(localFile))
            {
                return Assistant.PathHelper.AppUrl(assetPath);
            }

            return Assistant.PathHelper.LocalUrl(assetPath);
        }

        public override string AbsolutePath(string assetPath)
        {
            assetPath = Assistant.PathHelper.Combine(string.Empty, assetPath);
            return Assistant.PathHelper.LocalPath(assetPath);
        }

        /// <summary>
        /// Resolves the source object and instantiates count copies into result; result stays null
        /// when no bundle, source or matching object is found. Sources are read from the bundle
        /// only when not already supplied, which lets PostProcessLoaded reuse one bundle's objects
        /// across several requests. With count 0 the result is an empty array, which is how basis
        /// and preload loads only bring the bundle in.
        /// </summary>
        protected override IEnumerator CloneObject(AssetDataInfo cloneInfo)
        {
            cloneInfo.result = null;
            cloneInfo.source = null;

            if (cloneInfo.sources == null ||
                cloneInfo.sources.Length == 0)
            {
                if (cloneInfo.asset == null)
                {
                    yield break;
                }

                AssetBundle assetBundle = cloneInfo.asset as AssetBundle;
                if (assetBundle == null)
                {
                    yield break;
                }

                // Take all objects from the asset bundle if it holds multiple objects, otherwise take its main asset.
                if (IsMultiPath(cloneInfo.path))
                {
                    cloneInfo.sources = assetBundle.LoadAll();
                }
                else
                {
                    cloneInfo.sources = new Object[] { assetBundle.mainAsset };
                }
            }

            if (!IsMultiPath(cloneInfo.path))
            {
                cloneInfo.source = cloneInfo.sources[0];
            }
            else
            {
                // Inside a multi bundle, the requested item is the object whose name matches the
                // path's file name without extension, compared case-insensitively; the first match
                // wins, and no match leaves source null.
                string fileName = Assistant.PathHelper.GetFileNameWithoutExt(cloneInfo.path);
                int i = 0;

                for (; i < cloneInfo.sources.Length; i++)
                {
                    if (Assistant.StringHelper.IEquals(cloneInfo.sources[i].name, fileName))
                    {
                        cloneInfo.source = cloneInfo.sources[i];
                        break;
                    }
                }
            }

            if (cloneInfo.source == null)
            {
                yield break;
            }
            
            List<Object> objects = new List<Object>();
            int j = 0;

            for (; j < cloneInfo.count; j++)
            {
                Object obj = Object.Instantiate(cloneInfo.source);
                AttachToPersistentNode(obj);
                objects.Add(obj);
            }

            cloneInfo.result = objects.ToArray();
        }

        protected override void PushCloneEvent(AssetDataInfo dataInfo)
        {
            // Clones of assets on the never-unload list are flagged immortal before the base class
            // publishes them.
            dataInfo.immortal = IsImmortal(dataInfo.assetId);
            base.PushCloneEvent(dataInfo);
        }

        /// <summary>
        /// Downloads the library bundle, expects a TextAsset main asset holding serialized assembly
        /// data, and loads those assemblies. Only when all of them load does it start the database
        /// download.
        /// </summary>
        protected IEnumerator ProcessDynamicLibrary()
        {
            string url = AbsoluteUrl(m_LibraryPath);
            url = ToBundleExt(url);
            WWW loader = new WWW(url);
            yield return loader;

            AssetBundle assetBundle = loader.assetBundle;
            byte[] bytes = null;

            if (assetBundle != null && assetBundle.mainAsset != null)
            {
                TextAsset textAsset = assetBundle.mainAsset as TextAsset;

                if (textAsset != null)
                {
                    bytes = textAsset.bytes;
                }
            }

            if (bytes == null || bytes.Length == 0)
            {
                // An absent bundle, a main asset that is not a TextAsset and empty bytes are all
                // reported the same way, and no database load follows.
                Assistant.DebugHelper.LogException(new FileNotFoundException("Can not load dynamic library: " + m_LibraryPath));
            }
            else if (LoadDynamicLibrary(bytes))
            {
                AppInstance.StartCoroutine(ProcessLoadedDatabase);
            }
        }

        /// <summary>
        /// Deserializes an AssetAssemblyInfo array and loads each entry's bytes as an assembly into
        /// the running domain. It stops and returns false at the first entry that is not managed
        /// code or yields no assembly, and assemblies loaded before that point stay loaded.
        /// </summary>
        protected bool LoadDynamicLibrary(byte[] bytes)
        {
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(bytes, 0, bytes.Length);
            memoryStream.Seek(0, SeekOrigin.Begin);

            BinaryFormatter formatter = new BinaryFormatter();
            AssetAssemblyInfo[] assemblyInfos = (AssetAssemblyInfo[])formatter.Deserialize(memoryStream);
            memoryStream.Close();

            foreach (var assemblyInfo in assemblyInfos)
            {
                Assembly assembly = null;

                try
                {
                    assembly = Assembly.Load(assemblyInfo.bytes);
                }
                catch (System.BadImageFormatException)
                {
                    Assistant.DebugHelper.LogError("Can not load not managed assembly: " + assemblyInfo.name);
                    return false;
                }

                if (assembly == null)
                {
                    Assistant.DebugHelper.LogError("Assembly load failed: " + assemblyInfo.name);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds m_Database from the database bundle's main asset, releases the bundle, then
        /// collects the multi-object bundle paths.
        /// </summary>
        protected IEnumerator ProcessLoadedDatabase()
        {            
            string url = ToBundleExt(AbsoluteUrl(m_DatabasePath));
            WWW loader = new WWW(url);
            yield return loader;

            AssetBundle assetBundle = loader.assetBundle;

            if (assetBundle == null || assetBundle.mainAsset == null)
            {
                Assistant.DebugHelper.LogException(new FileNotFoundException("Can not load database: " + m_DatabasePath));
            }
            else
            {
                AssetBundleDatabaseAsset assetBundleDatabaseAsset = assetBundle.mainAsset as AssetBundleDatabaseAsset;
                m_Database = new AssetBundleDatabase(assetBundleDatabaseAsset.database);
                assetBundleDatabaseAsset = null;
                // m_Database is built before Unload(true), which also destroys objects loaded from
                // the bundle, including the database asset read above.
                assetBundle.Unload(true);
                Resources.UnloadAsset(assetBundle);
                Resources.UnloadUnusedAssets();

                // Multi bundle paths are normalised and lower-cased for the substring tests in
                // IsMultiPath and GetKeyFromMultiPath. Ids missing from the database are skipped
                // with a warning.
                foreach (int assetId in m_Database.multiList)
                {
                    AssetBundleInfo bundleInfo = m_Database.Get(assetId);

                    if (bundleInfo == null)
                    {
                        Assistant.DebugHelper.LogWarning("Multi asset id can not be found: " + assetId);
                        continue;
                    }

                    m_MultiPathList.Add(Assistant.PathHelper.Adjust(bundleInfo.path).ToLower());
                }
            }

            // OnPreInitialize is called on both the success and the failure branch.
            OnPreInitialize();
        }
        
        /// <summary>
        /// Loads the basis list one entry at a time: each Loaded or LoadFailed event for the
        /// current handle starts the next load, so a failed asset does not stop the chain. Progress
        /// covers basis and preload together. For example, with 3 basis and 2 preload entries max
        /// is 4, and the completed basis loads report 1/4 and then 2/4.
        /// </summary>
        protected void BeginLoadBasis()
        {
            if (m_Database.basicList.Count == 0)
            {
                BeginLoadPreload();
                return;
            }

            int basisIndex = 0;
            int basisCount = m_Database.basicList.Count;
            int handleId = 0;
            AssetEventHandler onBasisLoaded = null;
            
            // basisIndex and handleId are captured locals shared by every invocation of this
            // handler; events with any other handle are ignored.
            onBasisLoaded = delegate(AssetEventArgs args)
            {
                if (args.handleId != handleId)
                {
                    return;
                }

                basisIndex++;

                if (basisCount != basisIndex)
                {
                    string assetPath = m_Database.Get(m_Database.basicList[basisIndex]).path;
                    // A count of 0 loads only the bundle and creates no clones.
                    handleId = LoadObject(assetPath, 0, null, null);

                    float preloadCount = m_Database.preloadList.Count;
                    float max = preloadCount + basisCount - 1F;
                    float progress = basisIndex;
                    TouchInitiatingEvent(progress / max);
                    return;
                }

                BeginLoadPreload();

                // The handler removes itself from both events only after the last basis asset has
                // finished.
                AssetLoadedEvent -= onBasisLoaded;
                AssetLoadFailedEvent -= onBasisLoaded;
            };

            AssetLoadedEvent += onBasisLoaded;
            AssetLoadFailedEvent += onBasisLoaded;

            string path = m_Database.Get(m_Database.basicList[basisIndex]).path;
            handleId = LoadObject(path, 0, null, null);
        }

        /// <summary>
        /// Uses the same chaining for the preload list, with progress continuing from the basis
        /// stage. With 3 basis and 2 preload entries, the first completed preload reports (3 + 1) /
        /// 4, and the second calls TouchInitialized.
        /// </summary>
        protected void BeginLoadPreload()
        {
            if (m_Database.preloadList.Count == 0)
            {
                // With no preload entries, initialization finishes at once.
                TouchInitialized();
                return;
            }

            int preloadIndex = 0;
            int preloadCount = m_Database.preloadList.Count;
            int handleId = 0;
            AssetEventHandler onPreloadLoaded = null;

            onPreloadLoaded = delegate(AssetEventArgs args)
            {
                if (args.handleId != handleId)
                {
                    return;
                }

                preloadIndex++;

                if (preloadCount != preloadIndex)
                {
                    string assetPath = m_Database.Get(m_Database.preloadList[preloadIndex]).path;
                    handleId = LoadObject(assetPath, 0, null, null);

                    float basisCount = m_Database.basicList.Count;
                    float max = basisCount + preloadCount - 1F;
                    float progress = basisCount + preloadIndex;
                    TouchInitiatingEvent(progress / max);
                    return;
                }

                TouchInitialized();

                AssetLoadedEvent -= onPreloadLoaded;
                AssetLoadFailedEvent -= onPreloadLoaded;
            };

            AssetLoadedEvent += onPreloadLoaded;
            AssetLoadFailedEvent += onPreloadLoaded;

            string path = m_Database.Get(m_Database.preloadList[preloadIndex]).path;
            handleId = LoadObject(path, 0, null, null);
        }

        /// <summary>
        /// If the requested scene is the one already loaded, only its handle, handler and data are
        /// rebound and Loaded is sent again, without downloading anything.
        /// </summary>
        protected IEnumerator ProcessLoadedScene(object param)
        {
            AssetDataInfo dataInfo = (AssetDataInfo)param;

            if (m_SceneAssetEventInfo != null && dataInfo.assetId == m_SceneAssetEventInfo.assetId)
            {
                m_SceneAssetEventInfo.handleId = dataInfo.handleId;
                m_SceneAssetEventInfo.handler = dataInfo.handler;
                m_SceneAssetEventInfo.data = dataInfo.data;
                OnSceneObjectCompleted();
                yield break;
            }

            // Load assetbundle for scene. 
            AssetBundleInfo bundleInfo = m_Database.Get(dataInfo.assetId);
            string url = AbsoluteUrl(bundleInfo.path);
            url = ToBundleExt(url);
            WWW loader = new WWW(url);
            yield return loader;
            // The scene bundle is downloaded and held before LoadLevelAsync so the level named by
            // the path can be found in it. It stays in m_SceneAssetEventInfo.asset until the next
            // scene replaces it.
            AssetBundle assetBundle = loader.assetBundle;

            // Load the scene once its asset bundle has been loaded.
            AsyncOperation operation = Application.LoadLevelAsync(dataInfo.path);
            // A null operation means the level could not be started, and a LoadFailed event built
            // from the request is pushed.
            if (operation == null)
            {
                Assistant.DebugHelper.LogError("Level '" + dataInfo.path + "' couldn't be loaded");
                PushLoadEvent(new AssetDataInfo(AssetEventType.LoadFailed, dataInfo));
                yield break;
            }

            yield return operation;

            // The previous scene bundle is unloaded with Unload(true) only after the new level has
            // finished loading.
            UnloadLastScene();
            m_SceneAssetEventInfo = new AssetDataInfo(AssetEventType.Loaded, dataInfo);
            m_SceneAssetEventInfo.asset = assetBundle;
            // ScenePrefabManager reports progress through OnSceneObjectLoaded and completion
            // through OnSceneObjectCompleted, both of which read m_SceneAssetEventInfo.
            CoreSystem.Components.ScenePrefabManager.BeginLoad(OnSceneObjectLoaded, OnSceneObjectCompleted);
        }

        private void UnloadLastScene()
        {
            if (m_SceneAssetEventInfo != null)
            {
                AssetBundle assetBundle = m_SceneAssetEventInfo.asset as AssetBundle;

                if (assetBundle != null)
                {
                    assetBundle.Unload(true);
                }
            }
        }

        /// <summary>
        /// Progress events carry ScenePrefabManager's percentage and a null asset, so listeners
        /// never receive the scene bundle itself.
        /// </summary>
        private void OnSceneObjectLoaded(AssetEventArgs args)
        {
            AssetDataInfo dataInfo = new AssetDataInfo(m_SceneAssetEventInfo);
            dataInfo.asset = null;
            dataInfo.type = AssetEventType.Loading;
            dataInfo.percentage = CoreSystem.Components.ScenePrefabManager.precentage;
            PushLoadEvent(dataInfo);
        }

        /// <summary>
        /// Sends Loaded for the scene, then frees unreferenced assets.
        /// </summary>
        private void OnSceneObjectCompleted()
        {
            AssetDataInfo dataInfo = new AssetDataInfo(m_SceneAssetEventInfo);
            dataInfo.asset = null;
            dataInfo.type = AssetEventType.Loaded;
            PushLoadEvent(dataInfo);
            UnloadUnusedAssets(true);
        }

        /// <summary>
        /// Only Loaded and LoadFailed settle a dependency, so a failed dependency releases its
        /// waiters just as a success does. For example, if main A waits on B and C, B Loaded leaves
        /// [C], and C LoadFailed empties the list and starts A. alreadyLoad keeps a main load from
        /// starting twice.
        /// </summary>
        protected void ProcessPendingInfo(AssetDataInfo dataInfo)
        {
            if (dataInfo.type != AssetEventType.Loaded && dataInfo.type != AssetEventType.LoadFailed)
            {
                return;
            }

            int count = m_PendingInfoList.Count;

            for (int i = 0; i < count; i++)
            {
                PendingInfo pendingInfo = m_PendingInfoList[i];
                pendingInfo.dependentList.Remove(dataInfo.assetId);

                if (!pendingInfo.alreadyLoad && pendingInfo.mainCloneInfo != null && pendingInfo.dependentList.Count == 0)
                {
                    pendingInfo.alreadyLoad = true;
                    AppInstance.StartCoroutine(ProcessLoadedObject, pendingInfo.mainCloneInfo);
                }
            }

            // The finished asset's own entry is dropped, so later LoadObject calls for it go
            // through the normal path again instead of queueing.
            PendingInfo info = GetPendingInfo(dataInfo.assetId);

            if (info != null)
            {
                m_PendingInfoList.Remove(info);
            }
        }

        /// <summary>
        /// Linear search returning the first entry for the id, or null.
        /// </summary>
        protected PendingInfo GetPendingInfo(int assetId)
        {
            int count = m_PendingInfoList.Count;

            for (int i = 0; i < count; i++)
            {
                PendingInfo item = m_PendingInfoList[i];

                if (item.assetId != assetId)
                {
                    continue;
                }

                return item;
            }

            return null;
        }

        /// <summary>
        /// unloadedBundles holds direct dependencies the strategy has not loaded, whether or not
        /// they are already pending. newBundles holds the subset with no pending entry yet, which
        /// this call must request. Deeper dependencies are reached by recursing on each new bundle.
        /// </summary>
        protected void RecursiveLoadObject(AssetBundleInfo bundleInfo, AssetDataInfo dataInfo)
        {
            // Collect the dependencies that are not loaded yet and the ones among them that still have to be requested.
            List<AssetBundleInfo> newBundles = new List<AssetBundleInfo>();
            List<AssetBundleInfo> unloadedBundles = new List<AssetBundleInfo>();
            int count = bundleInfo.dependents.Count;

            for (int i = 0; i < count; i++)
            {
                int assetId = bundleInfo.dependents[i];
                AssetBundleInfo subBundleInfo = m_Database.Get(assetId);

                if (subBundleInfo == null)
                {
                    Assistant.DebugHelper.LogWarning("Can not found dependent asset bundle info by id " + assetId + ". " + bundleInfo.path);
                    continue;
                }

                if (strategy.IsLoaded(subBundleInfo.path))
                {
                    continue;
                }

                if (!unloadedBundles.Contains(subBundleInfo))
                {
                    unloadedBundles.Add(subBundleInfo);
                }

                if (GetPendingInfo(subBundleInfo.id) != null)
                {
                    continue;
                }

                // The entry is added before recursing, so a dependency shared by two branches is
                // requested once and the other branch only waits on it.
                m_PendingInfoList.Add(new PendingInfo(subBundleInfo.id));

                if (!newBundles.Contains(subBundleInfo))
                {
                    newBundles.Add(subBundleInfo);
                }
            }

            // The main asset gets a pending entry even when it waits on nothing, so LoadObject
            // queues duplicate requests for it until its Loaded or LoadFailed removes the entry.
            PendingInfo mainPendingInfo = GetPendingInfo(bundleInfo.id);

            if (mainPendingInfo == null)
            {
                mainPendingInfo = new PendingInfo(bundleInfo.id);
                m_PendingInfoList.Add(mainPendingInfo);
            }

            // If no dependency is unloaded then the object will be loaded directly.
            if (unloadedBundles.Count == 0)
            {
                // With all dependencies present, a request with a handle is loaded at once. An
                // internal dependency load, created with handle 0, goes through MakeLoadRequest
                // and the base request queue instead.
                if (dataInfo.handleId != 0)
                {
                    AppInstance.StartCoroutine(ProcessLoadedObject, dataInfo);
                }
                else
                {
                    MakeLoadRequest(dataInfo.path, dataInfo.count, dataInfo.data, dataInfo.handler, false);
                }
                
                return;
            }

            // The main request is parked on its entry until ProcessPendingInfo sees its wait list
            // empty.
            mainPendingInfo.mainCloneInfo = dataInfo;

            // Wait for unloaded bundles to be loaded and track them.
            count = unloadedBundles.Count;

            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo subBundleInfo = unloadedBundles[i];

                if (!mainPendingInfo.dependentList.Contains(subBundleInfo.id))
                {
                    mainPendingInfo.dependentList.Add(subBundleInfo.id);
                }
            }

            count = newBundles.Count;

            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo subBundleInfo = newBundles[i];
                PushLoadEvent(new AssetDataInfo(AssetEventType.Load, subBundleInfo.path, subBundleInfo.id, 0, null, null));
                // Each new dependency announces a Load event and recurses with handle 0 and count
                // 0, so it brings in only its bundle and no clones.
                RecursiveLoadObject(subBundleInfo, new AssetDataInfo(subBundleInfo.path, subBundleInfo.id, 0, 0, null, null));
            }
        }

        /// <summary>
        /// Resolves the bundle URL (the multi bundle's file when the path lies inside one),
        /// downloads it, then runs PostProcessLoaded step by step inside this same coroutine.
        /// </summary>
        protected IEnumerator ProcessLoadedObject(object param)
        {
            AssetDataInfo dataInfo = (AssetDataInfo)param;
            string path = string.Empty;
            string url = string.Empty;
            RetrieveKeyAndItem(dataInfo.path, out url, out path);

            WWW loader = new WWW(url);
            yield return loader;

            AssetBundle assetBundle = loader.assetBundle;
            IEnumerator enumerator = PostProcessLoaded(dataInfo, assetBundle);

            while (enumerator.MoveNext())
            {
                yield return enumerator.Current;
            }
        }

        /// <summary>
        /// Clones for the main request, then for every request queued on the pending entry while
        /// the bundle was loading, reusing the main request's asset and sources so the bundle is
        /// read once. No event is pushed until all cloning is done.
        /// </summary>
        protected IEnumerator PostProcessLoaded(AssetDataInfo srcInfo, AssetBundle assetBundle)
        {
            int assetId = srcInfo.assetId;
            AssetDataInfo dataInfo = new AssetDataInfo(srcInfo);
            dataInfo.immortal = false;
            List<AssetDataInfo> cloneInfoList = new List<AssetDataInfo>();
            cloneInfoList.Add(dataInfo);
            dataInfo.asset = assetBundle;
            IEnumerator processEnumerator = CloneObject(dataInfo);

            while (processEnumerator.MoveNext())
            {
                yield return processEnumerator.Current;
            }

            if (!dataInfo.IsFailed())
            {
                dataInfo.type = AssetEventType.Loaded;
                dataInfo.immortal = IsImmortal(assetId);
            }
            else
            {
                dataInfo.Failed();
            }

            PendingInfo pendingInfo = GetPendingInfo(assetId);

            if (pendingInfo != null)
            {
                foreach (AssetDataInfo pendingDataInfo in pendingInfo.cloneInfoList)
                {
                    AssetDataInfo cloneInfo = new AssetDataInfo(pendingDataInfo);
                    cloneInfo.asset = dataInfo.asset;
                    cloneInfo.sources = dataInfo.sources;
                    cloneInfo.immortal = dataInfo.immortal;
                    cloneInfo.type = AssetEventType.Loaded;
                    processEnumerator = CloneObject(cloneInfo);

                    while (processEnumerator.MoveNext())
                    {
                        yield return processEnumerator.Current;
                    }

                    if (cloneInfo.IsFailed())
                    {
                        cloneInfo.Failed();
                    }

                    cloneInfoList.Add(cloneInfo);
                }
            }

            foreach (AssetDataInfo cloneInfo in cloneInfoList)
            {
                // Pushing the Loaded event also runs ProcessPendingInfo, which releases loads
                // waiting on this asset and removes its pending entry.
                PushLoadEvent(cloneInfo);
            }
        }

        protected override void ProcessRequestQueue(int currentConcurrentCount)
        {
            // The count passed in is replaced. Only queued requests whose asset has no pending
            // entry count toward concurrency, so requests waiting on dependencies do not take up
            // slots.
            currentConcurrentCount = 0;

            for (int i = 0; i < m_PendingRequests.Count; i++)
            {
                int assetId = m_PendingRequests[i].assetId;

                if (GetPendingInfo(assetId) != null)
                {
                    continue;
                }

                currentConcurrentCount++;
            }

            base.ProcessRequestQueue(currentConcurrentCount);
        }

        protected bool IsImmortal(int assetId)
        {
            return m_Database.neverUnloadList.Contains(assetId);
        }

        /// <summary>
        /// Returns true when the path lies inside a multi bundle. In that case subPath is the
        /// remainder after the key and one separator character, passed through
        /// GetFileNameWithoutExt. In both cases the key becomes the URL of its .bundle file.
        /// </summary>
        protected bool RetrieveKeyAndItem(string assetPath, out string keyPath, out string subPath)
        {
            subPath = string.Empty;
            keyPath = GetKeyFromMultiPath(assetPath);

            if (keyPath.Length != assetPath.Length)
            {
                subPath = assetPath.Substring(keyPath.Length + 1);
                subPath = Assistant.PathHelper.GetFileNameWithoutExt(subPath);
                keyPath = AbsoluteUrl(ToBundleExt(keyPath));
                return true;
            }

            keyPath = AbsoluteUrl(ToBundleExt(keyPath));
            return false;
        }

        /// <summary>
        /// The first listed multi path contained in filePath wins. The list entries are lower-case
        /// and Contains is case-sensitive, so the input must match that case.
        /// </summary>
        protected string GetKeyFromMultiPath(string filePath)
        {
            int count = m_MultiPathList.Count;

            for (int i = 0; i < count; i++)
            {
                string mupPath = m_MultiPathList[i];

                if (filePath.Contains(mupPath))
                {
                    return mupPath;
                }
            }

            return filePath;
        }

        protected bool IsMultiPath(string filePath)
        {
            int count = m_MultiPathList.Count;

            for (int i = 0; i < count; i++)
            {
                string mupPath = m_MultiPathList[i];

                if (filePath.Contains(mupPath))
                {
                    return true;
                }
            }

            return false;
        }

        public string ToBundleExt(string assetPath)
        {
            return Assistant.PathHelper.ChangeExtension(assetPath, ".bundle");
        }

        /// <summary>
        /// Every item inside a multi bundle hashes to the bundle key's id.
        /// </summary>
        public override int PathToId(string path)
        {
            path = GetKeyFromMultiPath(path);
            return base.PathToId(path);
        }

        /// <summary>
        /// Prefixes the root name when it is missing, then removes the first occurrence of the
        /// resource directory name plus one following character. For example, with resource name
        /// res, root/res/ui/a becomes root/ui/a.
        /// </summary>
        protected override string AdjustAssetPath(string assetPath)
        {
            assetPath = base.AdjustAssetPath(assetPath);

            if (!assetPath.StartsWith(m_RootPathName))
            {
                assetPath = Assistant.PathHelper.Combine(m_RootPathName, assetPath);
            }

            int resIndex = assetPath.IndexOf(m_ResourcePathName);

            if (resIndex >= 0)
            {
                assetPath = assetPath.Remove(resIndex, m_ResourcePathName.Length + 1);
            }

            return assetPath;
        }

        /// <summary>
        /// Tracks one bundle that is loading or waiting on dependencies.
        /// </summary>
        [System.Serializable]
        protected class PendingInfo
        {
            public int assetId = 0;
            /// <summary>
            /// Set once the main request has been started, so later dependency events cannot start
            /// it again.
            /// </summary>
            public bool alreadyLoad = false;
            /// <summary>
            /// The request to run once every id in dependentList has settled; it stays null for
            /// entries that are only dependencies.
            /// </summary>
            public AssetDataInfo mainCloneInfo = null;
            /// <summary>
            /// Ids of dependency bundles still awaited; ProcessPendingInfo removes them as their
            /// events arrive.
            /// </summary>
            public List<int> dependentList = new List<int>();
            /// <summary>
            /// Requests that arrived while the bundle was pending; PostProcessLoaded serves them
            /// from the same download.
            /// </summary>
            public List<AssetDataInfo> cloneInfoList = new List<AssetDataInfo>();

            public PendingInfo(int assetId)
            {
                this.assetId = assetId;
            }
        }

        protected AssetBundleDatabase m_Database = null;
        /// <summary>
        /// Lower-cased paths of bundles that hold several addressable objects, filled from the
        /// database.
        /// </summary>
        private List<string> m_MultiPathList = new List<string>();
        /// <summary>
        /// Bundles currently loading or waiting, consulted by LoadObject, UnloadObject and the
        /// request queue.
        /// </summary>
        private List<PendingInfo> m_PendingInfoList = new List<PendingInfo>();
        /// <summary>
        /// The current scene's Loaded info; its asset is the scene bundle kept alive until the next
        /// scene loads.
        /// </summary>
        private AssetDataInfo m_SceneAssetEventInfo = null;
        private string m_DatabasePath = string.Empty;
        private string m_LibraryPath = string.Empty;
        private bool m_UseAppAsset = true;
    }
}
