/*
 * Names the three loader kinds: resources, local bundles and remote bundles.
 */
namespace CoreSystem.Asset
{
	public enum AssetLoaderType
	{
		Resource,
		BundleLocal,
		BundleRemote
	}
}
