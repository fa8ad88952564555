/*
 * Declares what a pluggable loading policy provides: lifecycle and update calls, unused-asset
 * unloading, object and scene loads returning handle ids, a loaded check and a load-event hook.
 * AssetManager sends unloading through it when present.
 */
namespace CoreSystem.Asset
{
    public abstract class AssetStrategy
    {
        public abstract void Initialize(AssetLoader loader);
        public abstract void Shutdown();
        public abstract void Update();
        public abstract void UnloadUnusedAssets(bool deepMode);
        public abstract int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler);
        public abstract int LoadScene(string sceneName, object appendData, AssetEventHandler handler);
        public abstract bool IsLoaded(string assetPath);
        public abstract void OnAssetLoadEvent(AssetDataInfo dataInfo);
    }
}
