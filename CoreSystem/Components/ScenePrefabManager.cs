/*
 * Collects asset requests into one shared static queue loader: Add queues a path with its own
 * per-asset handler, and BeginLoad then starts the whole queue with a loaded handler and a
 * completion callback.
 */
using CoreSystem.Asset;

namespace CoreSystem.Components
{
    internal static class ScenePrefabManager
    {
        internal static float precentage { get { return ms_AssetLoader.percentage; } }

        public static void Add(string assetPath, AssetEventHandler handler)
        {
            ms_AssetLoader.Request(assetPath, 1, null, handler);
        }

        internal static void BeginLoad(AssetEventHandler loadedHandler, Basis.DefaultHandler completedHandler)
        {
            // A queue that is not completed has already begun, so a second call only warns and
            // attaches no handler.
            if (!ms_AssetLoader.isCompleted)
            {
                CoreSystem.Assistant.DebugHelper.LogWarning("Begin failed to load because the load queue has already begun.");
                return;
            }
            ms_AssetLoader.isAutoReset = true;
            ms_AssetLoader.LoadedEvent += loadedHandler;
            ms_AssetLoader.DefaultConcurrentCount();
            ms_AssetLoader.Begin(completedHandler);
        }

        private static AssetQueueLoader ms_AssetLoader = new AssetQueueLoader();
    }
}
