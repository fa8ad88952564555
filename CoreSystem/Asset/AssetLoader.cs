/*
 * Load requests are queued by asset path, with callers asking for the same queued path merged into
 * one request set, and queued sets start in batches from Update once the optional updater has
 * finished. Subclasses do the real loading through ExecuteLoadObject, LoadScene and CloneObject,
 * and report progress back by calling PushLoadEvent. PushLoadEvent calls the caller's handler at
 * once for final events and records the event. The next Update hands each recorded event to the
 * pending set with the same asset id, which fans it out. Initialize must run first, with strategy
 * already assigned, because Update, Shutdown and PushLoadEvent call into it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using CoreSystem.Components;

namespace CoreSystem.Asset
{
	public abstract class AssetLoader
	{
		/// <summary>
		/// ExecuteLoadObject returns this value when a load cannot be started, and
		/// ProcessRequestQueue then fails the whole request set right away.
		/// </summary>
		public const int			invaildId = 0;
		
		protected const string 		m_RootPathName = "assets";
		protected const string 		m_ResourcePathName = "resources";

		public AssetStrategy		strategy = null;
		public AssetEncryptor		encryptor = null;
		
		/// <summary>
		/// Source of the handle ids that MakeLoadRequest gives each caller; ids are handed back
		/// through CollectHandleId.
		/// </summary>
		protected UniqueId			m_UniqueId = new UniqueId();
		
		// public data
		public int 					concurrentCount { get { return AppStarter.Instance.loadConcurrentCount; } }
		public AssetUpdater			updater { get; protected set; }
		
		// private data
		private Queue<LoadRequestSet>		m_RequestQueue = new Queue<LoadRequestSet>();
		/// <summary>
		/// Sets that have been started; events find them by asset id, and a final event removes
		/// them.
		/// </summary>
		protected List<LoadRequestSet>		m_PendingRequests = new List<LoadRequestSet>();
		
		/// <summary>
		/// Events recorded by PushLoadEvent and delivered on the next Update; m_RemoveEvents
		/// collects the delivered ones so they are removed after the loop rather than while it
		/// indexes the list.
		/// </summary>
		private List<AssetDataInfo>			m_LoadEvents = new List<AssetDataInfo>();
		private List<AssetDataInfo>			m_RemoveEvents = new List<AssetDataInfo>();
		
		protected AssetLoader()
		{
		}
		
		public event 	DefaultEventHandler		InitializedEvent; 
		public event 	Param1Handler<float>	InitiatingEvent; 
		
		public event 	AssetEventHandler		AssetLoadEvent;
		public event 	AssetEventHandler		AssetLoadingEvent;
		public event 	AssetEventHandler		AssetLoadedEvent;
		public event 	AssetEventHandler		AssetUnloadEvent;
		public event 	AssetEventHandler		AssetUnloadedEvent;
		public event 	AssetEventHandler		AssetLoadFailedEvent; 
		
		/// <summary>
		/// The handler runs after strategy and updater are set but before PreInitialize, so it runs
		/// before InitializedEvent, which may fire synchronously when there is no updater.
		/// </summary>
		public void Initialize(AssetUpdater updater, DefaultHandler handler)
		{
			if (strategy == null)
				DebugHelper.LogException(new System.ArgumentNullException("strategy")); 
			
			strategy.Initialize(this); 
			this.updater = updater; 
			
			if (handler != null)
				handler(); 
			
			PreInitialize();
		}
		
		protected virtual void PreInitialize()
		{
			OnPreInitialize(); 
		}
		
		protected virtual void OnPreInitialize()
		{
			if (updater != null)
			{
				// Both handlers are attached before Start, and either outcome leads to
				// PostInitialize, so an updater error still completes initialization.
				updater.CompletedEvent += OnUpdaterCompleted;
				updater.ErrorEvent += OnUpdaterError; 
				updater.Start();
			}
			else
			{
				PostInitialize();
			}
		}
		
		protected virtual void PostInitialize()
		{
			TouchInitialized();
		}
		
		public virtual void Update()
		{
			// While the updater is still running, Update only drives it; no queued request starts
			// and no recorded event is delivered.
			if (updater != null && !updater.IsCompleted()) { updater.Update(); }
			else
			{
				strategy.Update();
				// The number of started sets counts as the current concurrency.
				ProcessRequestQueue(m_PendingRequests.Count);
				
				// The count is fixed before the loop, so events pushed by handlers during delivery
				// stay in m_LoadEvents until the next Update.
				int eventCount = m_LoadEvents.Count; 
				for (int i = 0; i < eventCount; i++)
				{
					// take the load event from queue
					AssetDataInfo loadInfo = m_LoadEvents[i]; 
					TouchPendingRequest(loadInfo);
					m_RemoveEvents.Add(loadInfo);
				}
				
				eventCount = m_RemoveEvents.Count; 
				for (int i = 0; i < eventCount; i++)
				{
					m_LoadEvents.Remove(m_RemoveEvents[i]);
				}
				
				m_RemoveEvents.Clear();
			}
		}
		
		public virtual void Shutdown()
		{
			strategy.Shutdown();
			
			if (updater != null)
			{
				// Each handler also removes itself when it fires; removing a handler that is
				// already gone from a C# event does nothing.
				updater.CompletedEvent -= OnUpdaterCompleted; 
				updater.ErrorEvent -= OnUpdaterError; 
			}
		}
		
		public virtual int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
		{
			// Normalizing and lowercasing the path lets different spellings of it reach the same
			// request set and asset id.
			return MakeLoadRequest(AdjustAssetPath(assetPath), count, appendData, handler, true); 
		}
		
		public abstract int LoadScene(string assetPath, object appendData, AssetEventHandler handler);
		
		public virtual int GenerateHandleId()
		{
			return m_UniqueId.Generate(); 
		}
		
		public virtual bool CollectHandleId(int handleId)
		{
			return m_UniqueId.Collect(handleId);
		}
		
		public virtual int PathToId(string path)
		{
			// Every request for one adjusted path gets the same id, and that id routes load events
			// back to its pending set.
			return path.GetHashCode(); 
		}
		
		public virtual void PushLoadEvent(AssetDataInfo loadInfo)
		{
			// Recording comes before the handler call; delivery to request sets and to the global
			// events happens later in Update.
			m_LoadEvents.Add(loadInfo);
			
			strategy.OnAssetLoadEvent(loadInfo); 
			
			// if it's final event, touch handler
			if (IsFinalEvent(loadInfo.type))
			{
				if (loadInfo.handler != null)
					loadInfo.handler(CreateEventArgs(loadInfo)); 
			}
			
			// if loaded successfully and is prefab, deserialized serialized scripts
			if (loadInfo.type == AssetEventType.Loaded)
			{
				// Deserialization runs only when the first result is a GameObject; any later
				// result that is not a GameObject is skipped.
				if (loadInfo.result == null || loadInfo.result.Length == 0 || !(loadInfo.result[0] is GameObject))
					return; 
				
				foreach (UnityEngine.Object itemObject in loadInfo.result)
				{
					GameObject loadedRoot = itemObject as GameObject; 
					if (loadedRoot == null)
						continue; 
					
					// deserialize all serialized component
					SerializedComponent[] componentArray = loadedRoot.GetComponentsInChildren<SerializedComponent>(true); 
					foreach (SerializedComponent itemComponent in componentArray)
					{
						itemComponent.Deserialize(); 
					}
				}
			}
		}
		
		public virtual string AbsoluteUrl(string assetPath)
		{
			return PathHelper.LocalUrl(assetPath); 
		}
		
		public virtual string AbsolutePath(string assetPath)
		{
			return PathHelper.LocalPath(assetPath); 
		}
		
		public abstract void UnloadUnusedAssets(bool deepMode);
		
		public abstract void GetDependents(int assetId, List<int> dependents);
		
		/// <summary>
		/// Start a clone operation for a specified data.
		/// </summary>
		public void RequestClone(AssetDataInfo cloneInfo)
		{
			AppInstance.StartCoroutine(CloneProcessor, cloneInfo); 
		}
		
		private IEnumerator CloneProcessor(object param)
		{
			// After waiting for the end of the frame, the clone gets a new Loaded info built from
			// the source info, the subclass routine runs to its end, and the result goes through
			// the same path as a load event.
			yield return new WaitForEndOfFrame(); 
			
			AssetDataInfo cloneInfo = new AssetDataInfo(AssetEventType.Loaded, (AssetDataInfo)param); 
			IEnumerator routine = CloneObject(cloneInfo); 
			while (routine.MoveNext()) { yield return routine.Current; }

			// fail 
			if (cloneInfo.IsFailed())
				cloneInfo.Failed(); 
			
			PushCloneEvent(cloneInfo); 
		}
		
		protected virtual void PushCloneEvent(AssetDataInfo dataInfo)
		{
			PushLoadEvent(dataInfo); 
		}
		
		protected abstract IEnumerator CloneObject(AssetDataInfo cloneInfo); 
		
		/// <summary>
		/// When fewer sets than concurrentCount are pending, up to concurrentCount queued sets are
		/// dequeued in one call, stopping early if the queue empties.
		/// </summary>
		protected virtual void ProcessRequestQueue(int currentConcurrentCount)
		{
			// test the limit, if count not limit, start every request
			if (currentConcurrentCount < concurrentCount)
			{
				int startCount = concurrentCount; 
				while (--startCount >= 0)
				{
					if (m_RequestQueue.Count == 0)
						break; 
					
					// dequeue and execute the request.
					LoadRequestSet requestSet = m_RequestQueue.Dequeue(); 
					m_PendingRequests.Add(requestSet); 
					
					// The set's callers and handlers are not passed here; results return through
					// PushLoadEvent and are routed by asset id.
					int handleId = ExecuteLoadObject(requestSet.path, requestSet.count, null, null, requestSet.outside); 
					if (handleId == AssetLoader.invaildId)
					{
						// The failed info is final, so routing it removes the set from the pending
						// list and notifies every caller in it.
						AssetDataInfo loadInfo = new AssetDataInfo(requestSet.path, requestSet.assetId, 0, requestSet.count, null, null); 
						loadInfo.Failed(); 
						TouchPendingRequest(loadInfo); 
					}
				}
			}
		}
		
		protected abstract int ExecuteLoadObject(string assetPath, int count, object appendData, AssetEventHandler handler, bool outside);
		
		public abstract bool UnloadObject(int assetId, Object assetObject);
		
		// --------------------------------------------
		// event
		
		protected void TouchInitialized()
		{
			if (InitializedEvent != null)
				InitializedEvent(); 
		}	
		
		protected void TouchInitiatingEvent(float percentage)
		{
			if (InitiatingEvent != null)
				InitiatingEvent(percentage);
		}
		
		/// <summary>
		/// Copies the info's fields into the argument object that handlers and global events
		/// receive.
		/// </summary>
		private AssetEventArgs CreateEventArgs(AssetDataInfo info)
		{
			return new AssetEventArgs(info.handleId, info.data, info.source, info.result, info.path, info.percentage); 
		}
		
		/// <summary>
		/// A type with no matching case raises nothing.
		/// </summary>
		private void TouchLoadEvent(AssetEventType type, AssetEventArgs args)
		{
			switch (type)
			{
			case AssetEventType.Load :
				if (AssetLoadEvent != null)
					AssetLoadEvent(args); 
				break;
			case AssetEventType.Loading :
				if (AssetLoadingEvent != null)
					AssetLoadingEvent(args);
				break;
			case AssetEventType.Loaded :
				if (AssetLoadedEvent != null)
					AssetLoadedEvent(args); 
				break;
			case AssetEventType.Unload :
				if (AssetUnloadEvent != null)
					AssetUnloadEvent(args); 
				break;
			case AssetEventType.Unloaded :
				if (AssetUnloadedEvent != null)
					AssetUnloadedEvent(args); 
				break;
			case AssetEventType.LoadFailed :
				if (AssetLoadFailedEvent != null)
					AssetLoadFailedEvent(args); 
				break;
			}
			
			return; 
		}
		
		// --------------------------------------------
		// updater event
		
		protected virtual void OnUpdaterCompleted()
		{
			updater.CompletedEvent -= OnUpdaterCompleted;
			PostInitialize(); 
		}
		
		protected virtual void OnUpdaterError(AssetUpdater.ErrorType type, string message)
		{
			updater.ErrorEvent -= OnUpdaterError;
			PostInitialize(); 
		}
		
		// --------------------------------------------
		// utility
		
		protected virtual string AdjustAssetPath(string assetPath)
		{
			// PathHelper.Adjust runs first, then the result is lowercased.
			return PathHelper.Adjust(assetPath).ToLower();
		}
		
		/// <summary>
		/// Only GameObjects are parented under the AppStarter transform; other objects are left as
		/// they are.
		/// </summary>
		protected void AttachToPersistentNode(Object newObject)
		{
			GameObject newObjectAsGo = newObject as GameObject; 
			if (newObjectAsGo != null)
			{
				CoreUtility.AttachChild(AppStarter.Instance.transform, newObjectAsGo.transform); 
			}
		}
		
		protected int MakeLoadRequest(string assetPath, int count, object appendData, AssetEventHandler handler, bool outside)
		{
			// find existed request set or create new one
			LoadRequestSet requestSet = GetRequestSet(assetPath); 
			if (requestSet == null)
			{
				int assetId = PathToId(assetPath); 
				requestSet = new LoadRequestSet(assetPath, assetId); 
				m_RequestQueue.Enqueue(requestSet); 
			}
			
			// create and push request data info
			int handleId = GenerateHandleId(); 
			requestSet.Push(handleId, count, appendData, handler); 
			// Once outside is false it stays false; while it is true it takes the new value, so a
			// true then a false request leave it false.
			requestSet.outside = !requestSet.outside ? false : outside; 
			
			return handleId; 
		}
		
		private bool IsFinalEvent(AssetEventType type)
		{
			// Loaded, LoadFailed and Unloaded end a request; every other type is progress.
			return type == AssetEventType.Loaded || 
					type == AssetEventType.LoadFailed || 
					type == AssetEventType.Unloaded; 
		}
		
		private void TouchPendingRequest(AssetDataInfo dataInfo)
		{
			// get request set
			LoadRequestSet requestSet = GetPendingSet(dataInfo.assetId); 
			AssetEventArgs eventArgs = CreateEventArgs(dataInfo); 
			// With no matching pending set, the global event fires once with this info's
			// arguments.
			if (requestSet == null)
			{
				TouchLoadEvent(dataInfo.type, eventArgs); 
			}
			else
			{
				// On a final event the set leaves the pending list before its callers are
				// notified.
				bool isLastIteration = IsFinalEvent(dataInfo.type); 
				if (isLastIteration)
					m_PendingRequests.Remove(requestSet); 
				
				requestSet.Touch(eventArgs, isLastIteration, delegate(AssetEventArgs args) {
					TouchLoadEvent(dataInfo.type, args); 
				}); 
			}
		}
		
		// get request set by file path
		private LoadRequestSet GetRequestSet(string filePath)
		{
			// Only queued sets are searched, so a request for a path that has already started
			// begins a new set.
			foreach (LoadRequestSet requestSet in m_RequestQueue)
			{
				if (requestSet.path == filePath)
					return requestSet; 
			}
			return null; 
		}
		
		private LoadRequestSet GetPendingSet(int assetId)
		{
			// The first pending set with a matching asset id is returned.
			for (int requestIndex = 0; requestIndex < m_PendingRequests.Count; requestIndex++)
			{
				LoadRequestSet requestSet = m_PendingRequests[requestIndex]; 
				if (requestSet.assetId == assetId)
					return requestSet;
			}
			return null; 
		}
	}
}
