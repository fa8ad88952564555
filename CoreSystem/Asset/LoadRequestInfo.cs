/*
 * Carries a load request's id, count, opaque data and event handler.
 */
namespace CoreSystem.Asset
{
	public struct LoadRequestInfo
	{
		public int id;
		public int count;
		public object data;
		public AssetEventHandler handler;
	}
}
