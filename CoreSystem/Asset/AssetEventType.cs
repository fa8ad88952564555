/*
 * Enumerates asset event kinds covering loading, progress, unloading and a failed load.
 */
namespace CoreSystem.Asset
{
	public enum AssetEventType
	{
		Load,
		Loaded,
		Loading,
		Unload,
		Unloaded,
		LoadFailed
	}
}
