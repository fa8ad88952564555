/*
 * Exposes one process-wide AssetLoader through static calls and re-raises the loader's events as
 * its own. Initialize must run first: it stores the loader and subscribes private forwarders, and
 * until then, or after Shutdown, most calls return invaildId or false, or do nothing. Load calls
 * return the loader's handle id. The Wrapper variants attach one-shot listeners to the re-raised
 * loaded and failed events, and these call a handler only for their own id. The id of the latest
 * scene load is kept so the forwarders can also raise the scene events for it.
 */
namespace CoreSystem.Asset
{
    using System;
    using CoreSystem.Basis;
    using CoreSystem.Assistant;
    using UnityEngine;

    public static class AssetManager
    {
        /// <summary>
        /// Handle id returned when a load or id request cannot be made; ms_CurrentSceneHandleId
        /// also holds it while no scene load is pending.
        /// </summary>
        public const int invaildId = 0;
        static private AssetLoader ms_AssetLoader = null;
        /// <summary>
        /// Handle id of the most recent LoadScene call. The load, loading and loaded forwarders
        /// compare incoming ids against it to raise the scene events, and the loaded or failed
        /// forwarder resets it to invaildId.
        /// </summary>
        static private int ms_CurrentSceneHandleId = 0;

        static public AssetLoader loader
        {
            get
            {
                return ms_AssetLoader;
            }
        }

        /// <summary>
        /// Reads through the loader, so before Initialize or after Shutdown this throws
        /// NullReferenceException rather than returning null.
        /// </summary>
        static public AssetUpdater updater
        {
            get
            {
                return ms_AssetLoader.updater;
            }
        }

        static public event DefaultEventHandler InitializeEvent;
        static public event DefaultEventHandler InitializedEvent;
        static public event Param1Handler<float> InitiatingEvent;
        static public event AssetEventHandler AssetLoadEvent;
        static public event AssetEventHandler AssetLoadingEvent;
        static public event AssetEventHandler AssetLoadedEvent;
        static public event AssetEventHandler AssetUnloadEvent;
        static public event AssetEventHandler AssetUnloadedEvent;
        static public event AssetEventHandler AssetLoadFailedEvent;
        static public event Param1Handler<string> SceneLoadEvent;
        static public event Param1Handler<string> SceneLoadedEvent;
        static public event Param2Handler<string, float> SceneLoadingEvent;

        /// <summary>
        /// True from a successful Initialize until Shutdown.
        /// </summary>
        static public bool IsInit()
        {
            return ms_AssetLoader != null;
        }

        static public void Initialize(AssetLoader assetLoader, AssetUpdater assetUpdater)
        {
            // A null loader is only logged; any loader already stored stays in place and no events
            // are wired.
            if (assetLoader == null)
            {
                Debug.LogException(new ArgumentNullException("assetLoader"));
                return;
            }

            ms_AssetLoader = assetLoader;
            // The forwarders are attached before ms_AssetLoader.Initialize runs, so anything the
            // loader raises while initializing is already forwarded.
            ms_AssetLoader.AssetLoadEvent += OnAssetLoadEvent;
            ms_AssetLoader.AssetLoadingEvent += OnAssetLoadingEvent;
            ms_AssetLoader.AssetLoadedEvent += OnAssetLoadedEvent;
            ms_AssetLoader.AssetLoadFailedEvent += OnAssetLoadFailedEvent;
            ms_AssetLoader.AssetUnloadEvent += OnAssetUnloadEvent;
            ms_AssetLoader.AssetUnloadedEvent += OnAssetUnloadedEvent;
            ms_AssetLoader.InitializedEvent += OnLoaderInitialized;
            ms_AssetLoader.InitiatingEvent += OnAssetInitiatingEvent;
            // InitializeEvent is not raised here directly; it fires whenever the loader invokes
            // this callback.
            ms_AssetLoader.Initialize(assetUpdater, new DefaultHandler(delegate {
                if (InitializeEvent != null)
                {
                    InitializeEvent();
                }
            }));
        }

        static public void Shutdown()
        {
            if (ms_AssetLoader != null)
            {
                // The loader is shut down while the forwarders are still attached, so events it
                // raises during shutdown still reach subscribers of this class.
                ms_AssetLoader.Shutdown();

                ms_AssetLoader.InitializedEvent -= OnLoaderInitialized;
                ms_AssetLoader.InitiatingEvent -= OnAssetInitiatingEvent;
                ms_AssetLoader.AssetLoadEvent -= OnAssetLoadEvent;
                ms_AssetLoader.AssetLoadingEvent -= OnAssetLoadingEvent;
                ms_AssetLoader.AssetLoadedEvent -= OnAssetLoadedEvent;
                ms_AssetLoader.AssetLoadFailedEvent -= OnAssetLoadFailedEvent;
                ms_AssetLoader.AssetUnloadEvent -= OnAssetUnloadEvent;
                ms_AssetLoader.AssetUnloadedEvent -= OnAssetUnloadedEvent;
            }

            ms_AssetLoader = null;
        }

        static public void Update()
        {
            if (ms_AssetLoader != null)
            {
                ms_AssetLoader.Update();
            }
        }

        static public void UnloadUnusedAssets(bool deepMode)
        {
            if (ms_AssetLoader != null)
            {
                // A strategy on the loader takes over unused-asset unloading; otherwise the loader
                // does it itself.
                if (ms_AssetLoader.strategy != null)
                {
                    ms_AssetLoader.strategy.UnloadUnusedAssets(deepMode);
                }
                else
                {
                    ms_AssetLoader.UnloadUnusedAssets(deepMode);
                }
            }
            else
            {
                // With no loader there is nothing to unload through, so only a garbage collection
                // runs. It is timed with real time, which Time.timeScale does not affect.
                float time1 = Time.realtimeSinceStartup;
                CoreUtility.GCCollect(deepMode);
                float deltaTime = Time.realtimeSinceStartup - time1;

                string log = "Global collect touched";
                // The format "#.##" rounds to two decimals and drops a leading zero, e.g. 1.234 s
                // logs as 1.23 and 0.5 s as .5.
                log += " Time=" + deltaTime.ToString("#.##");
                log += " Mode=" + (deepMode ? "Deep" : "Normal");
                DebugHelper.Log(log);
            }
        }

        /// <summary>
        /// Defaults are count 1 and no append data; the LoadSource overloads pass count 0 instead.
        /// </summary>
        static public int LoadObject(string assetPath)
        {
            return LoadObject(assetPath, 1, null);
        }

        static public int LoadObject(string assetPath, object appendData)
        {
            return LoadObject(assetPath, 1, appendData);
        }

        static public int LoadObject(string assetPath, int count)
        {
            return LoadObject(assetPath, count, null);
        }

        static public int LoadObject(string assetPath, int count, object appendData)
        {
            return LoadObject(assetPath, count, appendData, null);
        }

        static public int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            // A null path throws NullReferenceException at the Length check rather than returning
            // invaildId.
            if (ms_AssetLoader == null || assetPath.Length == 0)
            {
                return invaildId;
            }

            return ms_AssetLoader.LoadObject(assetPath, count, appendData, handler);
        }

        static public int LoadObjectWrapper(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            return LoadObjectWrapper(assetPath, count, appendData, handler, null);
        }

        /// <summary>
        /// immetHandler goes straight to the loader as in LoadObject. handler is called once, on
        /// the re-raised loaded or failed event whose handleId matches the returned id.
        /// </summary>
        static public int LoadObjectWrapper(string assetPath, int count, object appendData, AssetEventHandler handler, AssetEventHandler immetHandler)
        {
            if (handler == null)
            {
                return LoadObject(assetPath, count, appendData, immetHandler);
            }

            // The delegates are declared null first so each body can name both of them and remove
            // itself and its partner after the first match.
            int handleId = invaildId;
            AssetEventHandler onAssetLoadedEvent = null;
            AssetEventHandler onAssetLoadFailedEvent = null;

            // handleId is a captured variable, so the comparison sees the id assigned after
            // LoadObject returns, not the initial invaildId.
            onAssetLoadedEvent = delegate(AssetEventArgs args) {
                if (args.handleId == handleId)
                {
                    handler(args);

                    // Removing during the raise only affects later raises; the invocation list
                    // being run still runs to its end.
                    AssetManager.AssetLoadedEvent -= onAssetLoadedEvent;
                    AssetManager.AssetLoadFailedEvent -= onAssetLoadFailedEvent;
                }
            };

            onAssetLoadFailedEvent = delegate(AssetEventArgs args) {
                if (args.handleId == handleId)
                {
                    handler(args);

                    AssetManager.AssetLoadedEvent -= onAssetLoadedEvent;
                    AssetManager.AssetLoadFailedEvent -= onAssetLoadFailedEvent;
                }
            };

            // Subscription happens only after the id is known, so a loaded or failed event raised
            // from within LoadObject itself never reaches handler. If the id is invaildId, nothing
            // is attached and handler is never called.
            handleId = LoadObject(assetPath, count, appendData, immetHandler);
            if (handleId != invaildId)
            {
                AssetLoadedEvent += onAssetLoadedEvent;
                AssetLoadFailedEvent += onAssetLoadFailedEvent;
            }

            return handleId;
        }

        /// <summary>
        /// Same as LoadObject with count 0; what the loader does with a zero count is decided by
        /// the loader.
        /// </summary>
        static public int LoadSource(string assetPath)
        {
            return LoadObject(assetPath, 0, null);
        }

        static public int LoadSource(string assetPath, object appendData)
        {
            return LoadObject(assetPath, 0, appendData);
        }

        /// <summary>
        /// Checks and forwards like the general LoadObject, with count fixed at 0.
        /// </summary>
        static public int LoadSource(string assetPath, object appendData, AssetEventHandler handler)
        {
            if (ms_AssetLoader == null || assetPath.Length == 0)
            {
                return invaildId;
            }

            return ms_AssetLoader.LoadObject(assetPath, 0, appendData, handler);
        }

        /// <summary>
        /// Calls LoadObjectWrapper with count 0 and no immediate handler.
        /// </summary>
        static public int LoadSourceWrapper(string assetPath, object appendData, AssetEventHandler handler)
        {
            return LoadObjectWrapper(assetPath, 0, appendData, handler, null);
        }

        /// <summary>
        /// Same one-shot pattern as LoadObjectWrapper with count fixed at 0; this overload also
        /// lets immetHandler be passed.
        /// </summary>
        static public int LoadSourceWrapper(string assetPath, object appendData, AssetEventHandler handler, AssetEventHandler immetHandler)
        {
            if (handler == null)
            {
                return LoadObject(assetPath, 0, appendData, immetHandler);
            }

            int handleId = invaildId;
            AssetEventHandler onAssetLoadedEvent = null;
            AssetEventHandler onAssetLoadFailedEvent = null;

            onAssetLoadedEvent = delegate(AssetEventArgs args) {
                if (args.handleId == handleId)
                {
                    handler(args);

                    AssetManager.AssetLoadedEvent -= onAssetLoadedEvent;
                    AssetManager.AssetLoadFailedEvent -= onAssetLoadFailedEvent;
                }
            };

            onAssetLoadFailedEvent = delegate(AssetEventArgs args) {
                if (args.handleId == handleId)
                {
                    handler(args);

                    AssetManager.AssetLoadedEvent -= onAssetLoadedEvent;
                    AssetManager.AssetLoadFailedEvent -= onAssetLoadFailedEvent;
                }
            };

            handleId = LoadObject(assetPath, 0, appendData, immetHandler);
            if (handleId != invaildId)
            {
                AssetLoadedEvent += onAssetLoadedEvent;
                AssetLoadFailedEvent += onAssetLoadFailedEvent;
            }

            return handleId;
        }

        static public int LoadScene(string sceneName)
        {
            return LoadScene(sceneName, null);
        }

        static public int LoadScene(string sceneName, object appendData)
        {
            return LoadScene(sceneName, appendData, null);
        }

        /// <summary>
        /// Each call that passes the checks overwrites ms_CurrentSceneHandleId. If a second scene
        /// load starts before the first finishes, only the newest one gets the scene events. An
        /// early return leaves the stored id unchanged.
        /// </summary>
        static public int LoadScene(string sceneName, object appendData, AssetEventHandler handler)
        {
            if (ms_AssetLoader == null || sceneName.Length == 0)
            {
                return invaildId;
            }

            ms_CurrentSceneHandleId = ms_AssetLoader.LoadScene(sceneName, appendData, handler);
            return ms_CurrentSceneHandleId;
        }

        /// <summary>
        /// Scene loads report completion through the same AssetLoadedEvent and AssetLoadFailedEvent
        /// as objects, so the one-shot listeners here filter by handle id exactly as
        /// LoadObjectWrapper does.
        /// </summary>
        static public int LoadSceneWrapper(string sceneName, object appendData, AssetEventHandler handler)
        {
            if (ms_AssetLoader == null || sceneName.Length == 0)
            {
                return invaildId;
            }

            if (handler == null)
            {
                // Without a handler this is a plain LoadScene; on either path no handler is passed
                // to the loader itself.
                return LoadScene(sceneName, appendData);
            }

            int handleId = invaildId;
            AssetEventHandler onSceneLoadedEvent = null;
            AssetEventHandler onSceneLoadFailedEvent = null;

            onSceneLoadedEvent = delegate(AssetEventArgs args) {
                if (args.handleId == handleId)
                {
                    handler(args);

                    AssetManager.AssetLoadedEvent -= onSceneLoadedEvent;
                    AssetManager.AssetLoadFailedEvent -= onSceneLoadFailedEvent;
                }
            };

            onSceneLoadFailedEvent = delegate (AssetEventArgs args) {
                if (args.handleId == handleId)
                {
                    handler(args);

                    AssetManager.AssetLoadedEvent -= onSceneLoadedEvent;
                    AssetManager.AssetLoadFailedEvent -= onSceneLoadFailedEvent;
                }
            };

            handleId = LoadScene(sceneName, appendData);
            if (handleId != invaildId)
            {
                AssetLoadedEvent += onSceneLoadedEvent;
                AssetLoadFailedEvent += onSceneLoadFailedEvent;
            }

            return handleId;
        }

        /// <summary>
        /// Both id calls only forward to the loader; without one they return invaildId or false.
        /// </summary>
        static public int GenerateHandleId()
        {
            if (ms_AssetLoader == null)
            {
                return invaildId;
            }

            return ms_AssetLoader.GenerateHandleId();
        }

        static public bool CollectHandleId(int handleId)
        {
            if (ms_AssetLoader == null)
            {
                return false;
            }

            return ms_AssetLoader.CollectHandleId(handleId);
        }

        static private void OnLoaderInitialized()
        {
            if (InitializedEvent != null)
            {
                InitializedEvent();
            }
        }

        /// <summary>
        /// Generic listeners are raised first, then the scene listeners when the id belongs to the
        /// current scene load, with args.name passed as the scene name.
        /// </summary>
        static private void OnAssetLoadEvent(AssetEventArgs args)
        {
            if (AssetLoadEvent != null)
            {
                AssetLoadEvent(args);
            }

            if (args.handleId == ms_CurrentSceneHandleId)
            {
                if (SceneLoadEvent != null)
                {
                    SceneLoadEvent(args.name);
                }
            }
        }

        static private void OnAssetLoadingEvent(AssetEventArgs args)
        {
            if (AssetLoadingEvent != null)
            {
                AssetLoadingEvent(args);
            }

            if (args.handleId == ms_CurrentSceneHandleId)
            {
                if (SceneLoadingEvent != null)
                {
                    // Progress comes from args.percentage; its range is whatever the loader
                    // reports.
                    SceneLoadingEvent(args.name, args.percentage);
                }
            }
        }

        static private void OnAssetLoadedEvent(AssetEventArgs args)
        {
            if (AssetLoadedEvent != null)
            {
                AssetLoadedEvent(args);
            }

            // Clearing the id after SceneLoadedEvent stops later events with the same id from
            // being taken as scene events. A wrapper handler on AssetLoadedEvent runs before
            // SceneLoadedEvent.
            if (args.handleId == ms_CurrentSceneHandleId)
            {
                if (SceneLoadedEvent != null)
                {
                    SceneLoadedEvent(args.name);
                }

                ms_CurrentSceneHandleId = invaildId;
            }
        }

        static private void OnAssetLoadFailedEvent(AssetEventArgs args)
        {
            if (AssetLoadFailedEvent != null)
            {
                AssetLoadFailedEvent(args);
            }

            // A failed scene load only clears the tracked id and raises no scene event, so
            // SceneLoadedEvent listeners hear nothing on failure.
            if (args.handleId == ms_CurrentSceneHandleId)
            {
                ms_CurrentSceneHandleId = invaildId;
            }
        }

        /// <summary>
        /// The unload and initiating forwarders pass their arguments through unchanged, with no
        /// scene handling.
        /// </summary>
        static private void OnAssetUnloadEvent(AssetEventArgs args)
        {
            if (AssetUnloadEvent != null)
            {
                AssetUnloadEvent(args);
            }
        }

        static private void OnAssetUnloadedEvent(AssetEventArgs args)
        {
            if (AssetUnloadedEvent != null)
            {
                AssetUnloadedEvent(args);
            }
        }

        static private void OnAssetInitiatingEvent(float percentage)
        {
            if (InitiatingEvent != null)
            {
                InitiatingEvent(percentage);
            }
        }
    }
}
