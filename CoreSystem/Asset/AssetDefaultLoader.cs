using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UnityEngine;

/** $file
 * Definition for the $class CoreSystem.Asset
 */
namespace CoreSystem.Asset
{
	/** $class
	 * Default implement for the asset loader. It implements the interface of the AssetLoader.
	 */
	public sealed class AssetDefaultLoader : AssetLoader
	{
		/** $function
		 * This method will be called once a frame.
		 */
		override public void Update()
		{
			// call base update method
			base.Update();
			
			// call hook once application has start first frame
			if (!m_IsTouchInitCompleted) {
				// The flag is set before the hook runs so the hook fires only once, even if it
				// triggers another Update.
				m_IsTouchInitCompleted = true;
				TouchInitialized();
			}
			
			// handle scene processor
			if (m_SceneProcessor != null && m_SceneDataInfo != null) {
				// While a scene loads asynchronously, a Loading event carrying the current
				// progress (0 to 1) is pushed every frame.
				AssetDataInfo assetDataInfo = new AssetDataInfo(
					AssetEventType.Loading,
					m_SceneDataInfo.path,
					m_SceneDataInfo.assetId,
					m_SceneDataInfo.handleId,
					m_SceneDataInfo.data,
					m_SceneProcessor.progress
				);
				PushLoadEvent(assetDataInfo);	
			}
		}
		
		/** $function
		 * Execute load object or clone object from memory. 
		 */
		override protected int ExecuteLoadObject(string assetPath, int count, object appendData, AssetEventHandler handler, bool outside)
		{
			// adjust asset path
			assetPath = AdjustAssetPath(assetPath);
			
			// apply load asset request and report error to asset event
			int handleId = strategy.LoadObject(assetPath, count, appendData, handler);
			// A nonzero handle means the strategy already holds the loaded original and has queued
			// a clone, so no resource load is started.
			if (handleId != 0) return handleId;
			
			// create load asset information
			handleId = GenerateHandleId();
			// The id is taken from the adjusted path, so the same asset under a root or resource
			// prefix maps to one id.
			int assetId = PathToId(assetPath);
			AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Load, assetPath, assetId, handleId, appendData, handler);
			dataInfo.outside = outside;
			PushLoadEvent(dataInfo);

			// start coroutine to load from resource
			dataInfo = new AssetDataInfo(dataInfo);
			dataInfo.count = count;
			App.AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(LoadObjectProcess), dataInfo);
			
			// return handle id
			return handleId;
		}
		
		/// <summary>
		/// Applies the request of loading scene.
		/// </summary>
		override public int LoadScene(string sceneName, object appendData, AssetEventHandler handler)
		{
			// lower scene name
			sceneName = sceneName.ToLower();
			
			// use resource path as asset id
			int assetId = PathToId(sceneName);

			// apply load asset request and report error to asset event
			int handleId = strategy.LoadScene(sceneName, appendData, handler);
			// The default strategy always returns 0 for scenes, so in practice every scene request
			// goes on past this point.
			if (handleId != 0) return handleId;

			// create load scene information
			handleId = GenerateHandleId();
			AssetDataInfo loadInfo = new AssetDataInfo(AssetEventType.Load, sceneName, assetId, handleId, appendData, handler);
			loadInfo.outside = true;
			PushLoadEvent(loadInfo);
			
			// if load the show scene, apply loaded event and return;
			if (Application.loadedLevelName.Equals(sceneName, StringComparison.OrdinalIgnoreCase)) {
				loadInfo = new AssetDataInfo(loadInfo);
				loadInfo.type = AssetEventType.Loaded;
				PushLoadEvent(loadInfo);
				return handleId;
			}
			
			// start coroutine to load from resource
			loadInfo = new AssetDataInfo(loadInfo);
			// A scene produces no clones, so its count stays at zero.
			loadInfo.count = 0; // keep count is zero!
			App.AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(LoadSceneProcess), loadInfo);

			// return handle id
			return handleId;
		}
		
		/** $function
		 * Return true if the specified assetObject is can not be reference by outside, otherwise return false.
		 * The assetObject will be destroy by AssetLoader while this method return true.
		 * 
		 * WE DON't USE THIS METHOD.
		 */
		override public bool UnloadObject(int assetId, UnityEngine.Object assetObject)
		{
			// Returning true tells the caller it may destroy the object itself.
			return true;
		}
		
		/** $function
		 * Unload unused assets.
		 * 
		 * WE USE UNITY3D'S GC.
		 */
		override public void UnloadUnusedAssets(bool deepMode)
		{
			Resources.UnloadUnusedAssets();
		}
		
		override public void GetDependents(int assetId, List<int> dependents)
		{
			// nothing to do.
		}
		
		/** $function
		 * Clone object coroutine implement.
		 */
		override protected IEnumerator CloneObject(AssetDataInfo cloneInfo)
		{
			// clear
			cloneInfo.result = null;
			cloneInfo.source = null;
			// With no source there is nothing to clone, and result and source stay null.
			if (cloneInfo.sources == null || cloneInfo.sources.Length == 0) yield break; // nothing to do!
			cloneInfo.source = cloneInfo.sources[0];
			
			// create clone result
			List<UnityEngine.Object> results = new List<UnityEngine.Object>();
			// A count of zero or less gives an empty result array, not null.
			for (int i = 0; i < cloneInfo.count; i++) {
				// clone object
				UnityEngine.Object result = UnityEngine.Object.Instantiate(cloneInfo.sources[0]);
				// Each clone is attached to the persistent node as soon as it is made.
				AttachToPersistentNode(result);
				results.Add(result);
			}

			// return clone result
			cloneInfo.result = results.ToArray();
		}
		/** $function
		 * Load object coroutine implement.
		 */
		private IEnumerator LoadObjectProcess(object param)
		{
			// wait for end of frame
			yield return new WaitForEndOfFrame();
			
			// The Loaded info is built from the request copy, keeping its count and handle id.
			AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Loaded, (AssetDataInfo)param);
			string keyPath = dataInfo.path;

			// remove assetbundle extion name
			keyPath = PathHelper.GetPathWithoutExt(keyPath);

			// load default asset with specifital resource
			UnityEngine.Object resource = UnityEngine.Resources.Load(keyPath);
			// A missing resource is logged and marked as failed; the event is still pushed so
			// handlers are told.
			if (resource == null) {
				DebugHelper.LogWarning("Failed to load: " + dataInfo.path);
				dataInfo.Failed();
			}
			else {
				dataInfo.sources = new UnityEngine.Object[] { resource };

				// clone object from source
				IEnumerator cloneProcess = CloneObject(dataInfo);
				while (cloneProcess.MoveNext()) yield return cloneProcess.Current;
				
				// detect loaded state
				if (dataInfo.IsFailed()) dataInfo.Failed();
			}
			
			// push load event to main thread
			PushLoadEvent(dataInfo);
		}
		/** $function
		 * Load scene coroutine implement.
		 */
		private IEnumerator LoadSceneProcess(object param)
		{
			// store scene data
			AssetDataInfo sceneDataInfo = (AssetDataInfo)param;
			m_SceneDataInfo = sceneDataInfo;

			// create async scene object
			AsyncOperation sceneProcessor = Application.LoadLevelAsync(sceneDataInfo.path);
			m_SceneProcessor = sceneProcessor;
			// Until this yield finishes, Update reports progress from m_SceneProcessor.
			yield return sceneProcessor;
			
			// push loaded event
			AssetDataInfo loadedInfo = new AssetDataInfo(AssetEventType.Loaded, sceneDataInfo);
			PushLoadEvent(loadedInfo);
			
			// clear scene information
			if (m_SceneDataInfo == sceneDataInfo) {
				m_SceneDataInfo = null;
				// Both fields are cleared so Update stops pushing Loading events, unless a newer
				// scene load has replaced them.
				m_SceneProcessor = null;
			}
			
			// unload unused assets
			UnloadUnusedAssets(true);
		}
		
		/** $function
		 * Adjust asset path, default implementitron will remove resource path name.
		 */
		override protected string AdjustAssetPath(string assetPath)
		{
			// call base method
			assetPath = base.AdjustAssetPath(assetPath);
			
			// remove root name
			if (assetPath.StartsWith(m_RootPathName)) {
				// The extra 1 also removes the separator after the prefix, for example "Root/a/b"
				// with root "Root" becomes "a/b".
				assetPath = assetPath.Substring(m_RootPathName.Length + 1);
			}

			// remove resource name
			if (assetPath.StartsWith(m_ResourcePathName)) {
				// Runs after the root is removed, so "Root/Resources/x" becomes "x".
				assetPath = assetPath.Substring(m_ResourcePathName.Length + 1);
			}
			
			// return result
			return assetPath;
		}
		
		// store the processor of scene
		private AsyncOperation m_SceneProcessor = null;
		
		// store the data info of scene
		private AssetDataInfo m_SceneDataInfo = null;
		
		// this flat used to no-first frame
		private bool m_IsTouchInitCompleted = false;
	}
}
