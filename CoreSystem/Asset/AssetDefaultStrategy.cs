using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UnityEngine;

/** $file
 * Defined for the $class CoreSystem.Asset
 */
namespace CoreSystem.Asset
{
	/** $class
	 * The default implementitron of asset strategy.
	 * 
	 * WE DON'T USE STRATEGY AT DEFAULT IMPLEMENTITRON.
	 */
	public class AssetDefaultStrategy : AssetStrategy
	{
		/** $property
		 * Gets or sets the time of unused asset life. #0 means eternal for asset keep count is zero
		 */
		public float unusedLifeTime = 10f;
		
		/** $property
		 * Gets or sets the threshold of unused asset. #0 means eternal
		 */
		public int unusedThreshold = 50;
		
		/** $function
		 * Initialize instance.
		 */
		public override void Initialize(AssetLoader loader)
		{
			m_Loader = loader;
			if (m_Loader == null) DebugHelper.LogException(new ArgumentNullException("loader"));
		}
		/** $function
		 * Shutdown or release instance.
		 */
		public override void Shutdown()
		{
			// unload all unused assets
			foreach (var kvp in m_AssetMap) {
				// Only the first object of each entry goes to the loader, and only as its
				// original.
				m_Loader.UnloadObject(kvp.Key, kvp.Value[0]);
			}
			m_AssetMap.Clear();

			// clear unused
			m_Loader.UnloadUnusedAssets(true);
		}
		
		public override void Update()
		{
		}
		public override void UnloadUnusedAssets(bool deepMode)
		{
			// record start time
			float startTime = Time.realtimeSinceStartup;
			
			// start clear
			m_Loader.UnloadUnusedAssets(deepMode);
			// The engine's unused-asset pass runs before the managed collection.
			CoreUtility.GCCollect(deepMode);
			
			// measure elapsed time
			float deltaTime = Time.realtimeSinceStartup - startTime;
			
			// print log
			string notice = "Global collect touched";
			// The elapsed time is in seconds with at most two decimals.
			notice += " Time=" + deltaTime.ToString("#.##");
			notice += " Mode=" + (deepMode ? "Deep" : "Normal");
			DebugHelper.Log(notice);
		}
		public override int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
		{
			// convert asset path to asset id
			int assetId = m_Loader.PathToId(assetPath);
			
			// clone asset if the asset object has loaded
			UnityEngine.Object[] results = null;
			// Returning 0 tells the loader the asset is not cached yet, so it loads it from
			// resources.
			if (!m_AssetMap.TryGetValue(assetId, out results))
				return 0;
			
			// generate handle id
			int handleId = m_Loader.GenerateHandleId();

			// create info
			AssetDataInfo sourceInfo = new AssetDataInfo(results, assetPath, assetId, handleId, count, appendData, handler);
			// The clone request reuses the cached originals, so the resource is not loaded again.
			sourceInfo.outside = true;

			// apply clone request
			m_Loader.RequestClone(sourceInfo);
			
			// return handle id
			return handleId;
		}
		public override int LoadScene(string sceneName, object appendDat, AssetEventHandler handler)
		{
			return 0;
		}
		public override bool IsLoaded(string assetPath)
		{
			int assetId = m_Loader.PathToId(assetPath);
			if (!m_AssetMap.ContainsKey(assetId)) {
				return false;
			}
			return true;
		}
		public override void OnAssetLoadEvent(AssetDataInfo dataInfo)
		{
			switch (dataInfo.type) {
			// Only Loaded and LoadFailed change the cache; every other event type is ignored.
			case AssetEventType.Loaded: OnAssetLoaded(dataInfo); break;
			case AssetEventType.LoadFailed: OnAssetLoadFailed(dataInfo);	 break;
			}
		}
		private void OnAssetLoaded(AssetDataInfo assetEventInfo)
		{
			// check existed
			UnityEngine.Object[] results = null;
			
			// add object to map if need
			if (!m_AssetMap.TryGetValue(assetEventInfo.assetId, out results)) {
				results = assetEventInfo.sources;
				// A new id is added here; for an existing id the assignment below replaces its
				// sources with the newer ones.
				m_AssetMap.Add(assetEventInfo.assetId, assetEventInfo.sources);
			}
			
			// replace object
			m_AssetMap[assetEventInfo.assetId] = assetEventInfo.sources;
		}
		private void OnAssetLoadFailed(AssetDataInfo dataInfo)
		{
			// remove failed info
			m_AssetMap.Remove(dataInfo.assetId);
		}
		
		// loader of asset load system
		private AssetLoader m_Loader = null;

		// store used asset info
		private Map<int, UnityEngine.Object[]> m_AssetMap = new Map<int, UnityEngine.Object[]>();
	}
}
