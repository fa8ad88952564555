/*
 * Abstract singleton base for the application object, driven by AppStarter. The constructor
 * registers the first instance in a static slot and snapshots SystemInfo into a shared DeviceInfo.
 * AppStarter calls Initialize once the asset manager is ready, then forwards Update, LateUpdate
 * and FixedUpdate each frame; these are re-raised as events, but only after Initialize has run.
 * Shutdown can go through an SDK proxy first, then notifies the subclass and ShutdownEvent
 * listeners, sends OnWillDestroy to every root object and quits. The scene camera is cached and
 * reset across scene loads through AssetManager events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Utility;
using CoreSystem.Components;
using CoreSystem.Assistant;

namespace CoreSystem.App
{
	public abstract class AppInstance
	{
	    /// <summary>
	    /// Starts at 0 in the constructor; only subclasses can change it.
	    /// </summary>
	    public float initalProgress
	    {
	        get; protected set;
	    }

		public event DefaultEventHandler InitializeEvent;

		/// <summary>
		/// Raised only when a subclass calls TouchInitialized, unlike InitializeEvent, which fires
		/// inside Initialize.
		/// </summary>
		public event DefaultEventHandler InitializedEvent;

		public event DefaultEventHandler UpdateEvent;

		public event DefaultEventHandler LateUpdateEvent;

		public event DefaultEventHandler FixedUpdateEvent;

		public event DefaultEventHandler ShutdownEvent;

		public static DeviceInfo deviceInfo
		{
			get
			{
				return ms_DeviceInfo;
			}
		}

		/// <summary>
		/// Falls back to "Bip01" when no AppStarter exists; otherwise uses the starter's inspector
		/// value.
		/// </summary>
		public static string rootBoneName
		{
			get
			{
				if( AppStarter.ms_Instance == null )
					return "Bip01";

				return AppStarter.ms_Instance.boneRootName;
			}
		}

		public static GameObject mainRole = null;

		public static AppInstance app
	    {
	        get
	        {
	            return ms_Instance;
	        }
	    }

		/// <summary>
		/// Prefers Camera.main. Otherwise it returns the cached camera, searching for one tagged
		/// MainCamera if the cache is empty; the result can still be null.
		/// </summary>
		public static Camera sceneCamera
		{
			get
			{
				if( Camera.main == null )
				{
					RetrieveSceneCamera();
					return ms_SceneCamera;
				}
				else
				{
					return Camera.main;
				}
			}
		}

		/// <summary>
		/// Reads or writes the LockFrameComponent on the AppStarter object. The getter gives 0 and
		/// the setter does nothing when that component is absent.
		/// </summary>
		public static float lockFrameRate
		{
			get
			{
				var lockFrameComp = AppStarter.Instance.GetComponent<LockFrameComponent>();
				if( lockFrameComp != null )
				{
					return lockFrameComp.lockFrameRate;
				}

				return 0;
			}

			set
			{
				var lockFrameComp = AppStarter.Instance.GetComponent<LockFrameComponent>();
				if( lockFrameComp != null )
				{
					lockFrameComp.lockFrameRate = value;
				}
			}
		}

		/// <summary>
		/// When set, Quit and RequestShutdown wait for its Quit callback, and AppStarter.Start
		/// passes its own initialization through its Init.
		/// </summary>
		public static ISDKProxy sdkProxy = null;

	    protected bool  m_IsInitialized = false;

		public static bool shuttingdown
		{
			get { return app.m_Shuttingdown; }
		}

		protected bool m_Shuttingdown = false;

		protected static DeviceInfo     ms_DeviceInfo = new DeviceInfo();
	    protected static AppInstance    ms_Instance = null;
		protected static Camera			ms_SceneCamera = null;

	    /// <summary>
	    /// A second instance logs and returns early, so ms_Instance keeps pointing at the first and
	    /// the device info is not refreshed.
	    /// </summary>
	    public AppInstance()
	    {
	        if (ms_Instance != null)
	        {
	            DebugHelper.LogException(new Exception("AppBase has already been initialized."));
	            return;
	        }

	        initalProgress = 0;
	        ms_Instance = this;

			UpdateDeviceInfo ();
	    }

	    /// <summary>
	    /// The guard makes repeated calls return true without subscribing the scene handlers again,
	    /// which would otherwise run them twice per load.
	    /// </summary>
	    public virtual bool Initialize()
	    {
	        if (m_IsInitialized)
	            return true;
	        m_IsInitialized = true;

			AssetManager.SceneLoadEvent += OnSceneLoad;
			AssetManager.SceneLoadedEvent += OnSceneLoaded;

	        if (InitializeEvent != null)
				InitializeEvent();

	        return true;
	    }

	    /// <summary>
	    /// Does nothing until Initialize has run; LateUpdate and FixedUpdate follow the same rule.
	    /// </summary>
	    public virtual void Update()
	    {
	        if (!m_IsInitialized)
	            return;

	        if (UpdateEvent != null)
				UpdateEvent();
	    }

	    public virtual void LateUpdate()
	    {
	        if (!m_IsInitialized)
	            return;

	        if (LateUpdateEvent != null)
				LateUpdateEvent();
	    }

	    public virtual void FixedUpdate()
	    {
	        if (!m_IsInitialized)
	            return;

	        if (FixedUpdateEvent != null)
				FixedUpdateEvent();
	    }

	    /// <summary>
	    /// Hook for subclasses; DoShutdown calls it before raising ShutdownEvent.
	    /// </summary>
	    protected virtual void Shutdown()
	    {
			
	    }

		/// <summary>
		/// Four outcomes. In the editor it only warns; with an app it goes through RequestShutdown;
		/// with only an SDK proxy it quits from the proxy's callback; otherwise it quits at once.
		/// </summary>
		public static void Quit()
		{
			if (app != null)
			{
#pragma warning disable 0618

				if (Application.isEditor)
				{
					DebugHelper.LogWarning("Can not exit game in editor, please manually exit.");
				}
				else
				{
					app.RequestShutdown();
				}

#pragma warning restore 0618
			}
			else if (sdkProxy != null)
			{
				sdkProxy.Quit(()=>
				             {
					CoreUtility.Quit();
				});
			}
			else
			{
				CoreUtility.Quit();
			}
		}

		/// <summary>
		/// AppInstance is not a MonoBehaviour, so coroutines run on the AppStarter. Returns null
		/// and logs when no starter exists.
		/// </summary>
		public static Coroutine StartCoroutine(ReturnHandler<IEnumerator> functor)
		{
			if (AppStarter.ms_Instance == null)
			{
				DebugHelper.LogException(new ArgumentNullException("ms_Stater"));
				return null;
			}

			return AppStarter.ms_Instance.ExternalCoroutine(functor);
		}

		public static Coroutine StartCoroutine(Param1ReturnHandler<object, IEnumerator> functor, object param)
		{
			if (AppStarter.ms_Instance == null)
			{
				DebugHelper.LogException(new ArgumentNullException("ms_Stater"));
				return null;
			}

			return AppStarter.ms_Instance.ExternalCoroutine(functor, param);
		}

		/// <summary>
		/// For subclasses to call once their own startup has finished.
		/// </summary>
		protected void TouchInitialized()
		{
			if (InitializedEvent != null)
				InitializedEvent();
		}

		protected void RequestShutdown()
		{
			if (sdkProxy != null)
			{
				sdkProxy.Quit(()=>
				              {
					DoShutdown();
				});
			}
			else
			{
				DoShutdown();
			}
		}

		/// <summary>
		/// Runs at most once, and only after Initialize. Both the Quit path and
		/// AppStarter.OnDestroy reach it, so the flag prevents a second teardown.
		/// </summary>
		internal void DoShutdown()
		{
			if (!m_IsInitialized || m_Shuttingdown)
				return;

			m_Shuttingdown = true;

			Shutdown();

			if (ShutdownEvent != null)
				ShutdownEvent();

			// Only root objects are messaged, because BroadcastMessage already reaches every
			// child. DontRequireReceiver keeps objects without a handler from logging errors.
			GameObject[] objects = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];
			for (int i = 0; i < objects.Length; ++i)
			{
				GameObject ga = objects[i];
				if (ga.transform.parent != null)
					continue;
				ga.BroadcastMessage("OnWillDestroy", SendMessageOptions.DontRequireReceiver);
			}

			AssetManager.SceneLoadEvent -= OnSceneLoad;
			AssetManager.SceneLoadedEvent -= OnSceneLoaded;

			CoreUtility.Quit();
		}

		/// <summary>
		/// Clears the cache so the camera from the outgoing scene is not returned.
		/// </summary>
		protected virtual void OnSceneLoad(string sceneName)
		{
			ms_SceneCamera = null;
		}

		protected virtual void OnSceneLoaded(string sceneName)
		{
			if( Camera.main != null )
			{
				ms_SceneCamera = Camera.main;
			}
			else
			{
				RetrieveSceneCamera();
			}
		}

		/// <summary>
		/// Does nothing while a camera is cached. Otherwise it takes the first camera tagged
		/// MainCamera and leaves the cache null if there is none.
		/// </summary>
		protected static void RetrieveSceneCamera()
		{
			if (ms_SceneCamera != null)
			{
				return;
			}

			Camera[] cameras = UnityEngine.Object.FindObjectsOfType<Camera>();
			for (int i = 0; i < cameras.Length; ++i)
			{
				Camera camera = cameras[i];
				if (StringHelper.Equals(camera.tag, "MainCamera"))
				{
					ms_SceneCamera = camera;
					break;
				}
			}
		}

		/// <summary>
		/// Copies SystemInfo into the shared ms_DeviceInfo; deviceType is stored as the enum's int
		/// value.
		/// </summary>
		protected void UpdateDeviceInfo()
		{
			ms_DeviceInfo.deviceModel = SystemInfo.deviceModel;
			ms_DeviceInfo.deviceName = SystemInfo.deviceName;
			ms_DeviceInfo.deviceType = (int)SystemInfo.deviceType;
			ms_DeviceInfo.deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
			ms_DeviceInfo.graphicsDeviceID = SystemInfo.graphicsDeviceID;
			ms_DeviceInfo.graphicsDeviceName = SystemInfo.graphicsDeviceName;
			ms_DeviceInfo.graphicsDeviceVendor = SystemInfo.graphicsDeviceVendor;
			ms_DeviceInfo.graphicsDeviceVendorID = SystemInfo.graphicsDeviceVendorID;
			ms_DeviceInfo.graphicsDeviceVersion = SystemInfo.graphicsDeviceVersion;
			ms_DeviceInfo.graphicsMemorySize = SystemInfo.graphicsMemorySize;
			ms_DeviceInfo.graphicsPixelFillrate = SystemInfo.graphicsPixelFillrate;
			ms_DeviceInfo.graphicsShaderLevel = SystemInfo.graphicsShaderLevel;
			ms_DeviceInfo.maxTextureSize = SystemInfo.maxTextureSize;
			ms_DeviceInfo.operatingSystem = SystemInfo.operatingSystem;
			ms_DeviceInfo.processorCount = SystemInfo.processorCount;
			ms_DeviceInfo.processorType = SystemInfo.processorType;
			ms_DeviceInfo.supportedRenderTargetCount = SystemInfo.supportedRenderTargetCount;
			ms_DeviceInfo.supports3DTextures = SystemInfo.supports3DTextures;
			ms_DeviceInfo.supportsAccelerometer = SystemInfo.supportsAccelerometer;
			ms_DeviceInfo.supportsComputeShaders = SystemInfo.supportsComputeShaders;
			ms_DeviceInfo.supportsGyroscope = SystemInfo.supportsGyroscope;
			ms_DeviceInfo.supportsImageEffects = SystemInfo.supportsImageEffects;
			ms_DeviceInfo.supportsInstancing = SystemInfo.supportsInstancing;
			ms_DeviceInfo.supportsLocationService = SystemInfo.supportsLocationService;
			ms_DeviceInfo.supportsRenderTextures = SystemInfo.supportsRenderTextures;
			ms_DeviceInfo.supportsRenderToCubemap = SystemInfo.supportsRenderToCubemap;
			ms_DeviceInfo.supportsShadows = SystemInfo.supportsShadows;
			ms_DeviceInfo.supportsStencil = SystemInfo.supportsStencil;
			ms_DeviceInfo.supportsVertexPrograms = SystemInfo.supportsVertexPrograms;
			ms_DeviceInfo.supportsVibration = SystemInfo.supportsVibration;
			ms_DeviceInfo.systemMemorySize = SystemInfo.systemMemorySize;
		}
	}
}
