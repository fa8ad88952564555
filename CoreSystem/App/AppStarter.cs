/*
 * MonoBehaviour that boots the application and pumps it each frame. The first AppStarter becomes
 * the singleton; later ones are queued and destroyed in LateUpdate. Start runs Initialize, which
 * picks the PlatformSetting for the running platform and reads version files unless the loader is
 * Resource, then calls OnSetupVersionCompleted. The asset manager is started only once version
 * setup is done and a start has been requested, either automatically or through ManualStart; two
 * static flags let these happen in either order. When the asset manager reports ready, the
 * appClass type is instantiated and initialized, and from then on frame callbacks and OnDestroy
 * are forwarded to it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Utility;
using CoreSystem.Components;
using CoreSystem.Assistant;

namespace CoreSystem.App
{
    [AddComponentMenu("SylaNo/Basis/AppStarter")]
    public sealed class AppStarter : MonoBehaviour
	{
		/// <summary>
		/// One entry per RuntimePlatform; Initialize uses the first entry matching
		/// Application.platform.
		/// </summary>
		[Serializable]
		public class PlatformSetting
		{
			public RuntimePlatform platform;
			public string pathName = string.Empty;
			public AssetLoaderType assetLoader = AssetLoaderType.BundleLocal;
			public ThreadPriority loadingPriority = ThreadPriority.Low;
			public DebugLevel debugLevel = DebugLevel.Error;
            public bool debugMode = false;
		}

		/// <summary>
		/// Type name passed to RuntimeHelper.Instance when no AppInstance exists yet.
		/// </summary>
		public string appClass = string.Empty;
		public string boneRootName = "Bip01";
		public string startLevelName = "Starter";
		public int loadConcurrentCount = 5;
		public float remoteTimeout = 10;
		/// <summary>
		/// Only used by the BundleRemote loader, which appends a trailing '/' if missing.
		/// </summary>
		public string assetServerURL = string.Empty;
		public KeyCode screenshotKey = KeyCode.F12;
		/// <summary>
		/// When true, Start does not request asset initialization, so ManualStart must be called.
		/// It also makes version completion load startLevelName if another level is active.
		/// </summary>
		public bool manualStart = false;
        public bool enableSDK = true;

		public List<PlatformSetting> platformSettings = new List<PlatformSetting>();

		public string appVersion
		{
			get{ return m_AppVersion; }
		}

		public string localVersion
		{
			get{ return m_LocalVersion; }
			internal set{ m_LocalVersion = value; }
		}

		private string m_AppVersion = "0.0.0.0";
		private string m_LocalVersion = "0.0.0.0";

		public static AppStarter.PlatformSetting platformSetting
		{
			get { return ms_PlatformSetting; }
		}

		private static bool ms_VersionAlreadySetup = false;
		private static bool ms_NeedInitAssetMananger = false;
		private static AudioListener ms_AudioListener = null;

		private static AppStarter.PlatformSetting ms_PlatformSetting = null;

		/// <summary>
		/// If version setup is already done, the asset manager starts now; otherwise a flag makes
		/// OnSetupVersionCompleted start it later.
		/// </summary>
		public static void ManualStart()
		{
			if (Instance != null && ms_VersionAlreadySetup)
			{
				InitializeAssetManager();
			}
			else
			{
				ms_NeedInitAssetMananger = true;
			}
		}

		public static bool IsStart()
		{
			return AssetManager.IsInit();
		}

	    internal static AppStarter ms_Instance = null;
		private static List<AppStarter> ms_DestroyList = new List<AppStarter>();

		public static AppStarter Instance
	    {
	        get
	        {
	            return ms_Instance;
	        }
	    }

		/// <summary>
		/// Disables the starter's AudioListener when given a camera and re-enables it when passed
		/// null.
		/// </summary>
		public static void CameraChanged( Camera target )
		{
			if( ms_Instance == null )
				return;

			SwitchAudioListener( target );
		}

		/// <summary>
		/// Writes to a Screenshot folder beside the data folder, so "/game/App_Data" gives
		/// "/game/Screenshot". The file name joins local time fields without zero padding, e.g.
		/// year_month_day_hour_minute_second_millisecond.png.
		/// </summary>
		public static void Screenshot()
		{
			string sPath = PathHelper.AdjustPath(Application.dataPath);
			int nPathEnd = sPath.LastIndexOf('/');
			if (nPathEnd < 0)
			{
				PathHelper.Combine(sPath, "../Screenshot");
			}
			else
			{
				sPath = sPath.Substring(0, nPathEnd + 1) + "Screenshot";
			}

			if (!Directory.Exists(sPath))
			{
				Directory.CreateDirectory(sPath);
			}

			DateTime tTime = DateTime.Now;

			System.String sFileName =
			   tTime.Year +
			   "_" + tTime.Month +
			   "_" + tTime.Day +
			   "_" + tTime.Hour +
			   "_" + tTime.Minute +
			   "_" + tTime.Second +
			   "_" + tTime.Millisecond +
			   ".png";

			sFileName = PathHelper.Combine(sPath, sFileName);

			Application.CaptureScreenshot(sFileName);

			DebugHelper.Log("Screenshot: " + sFileName);
		}

		/// <summary>
		/// The string form of StartCoroutine takes one object argument, so the delegate is passed
		/// boxed and unpacked by the processor. The overload with a parameter packs both into
		/// CoroutineFunctorInfo.
		/// </summary>
		internal Coroutine ExternalCoroutine(ReturnHandler<IEnumerator> functor)
		{
			return StartCoroutine("CoroutineFunctorProcesser", functor);
		}

		internal Coroutine ExternalCoroutine(Param1ReturnHandler<object, IEnumerator> functor, object param)
		{
			return StartCoroutine("CoroutineParamFunctorProcesser", new CoroutineFunctorInfo(functor, param));
		}

		private IEnumerator CoroutineFunctorProcesser(object param)
		{
			ReturnHandler<IEnumerator> functor = (ReturnHandler<IEnumerator>)param;

			return functor();
		}

		private IEnumerator CoroutineParamFunctorProcesser(object param)
		{
			CoroutineFunctorInfo info = (CoroutineFunctorInfo)param;

			return info.paramFunctor(info.param);
		}

		private struct CoroutineFunctorInfo
		{
			public object param;
			public Param1ReturnHandler<object, IEnumerator> paramFunctor;

			public CoroutineFunctorInfo(Param1ReturnHandler<object, IEnumerator> functor, object param)
			{
				paramFunctor = functor;
				this.param = param;
			}
		}

		/// <summary>
		/// Duplicates are not destroyed here but queued; the next LateUpdate on any AppStarter
		/// destroys them.
		/// </summary>
		private void Awake()
		{
			if( ms_Instance != null )
			{
				ms_DestroyList.Add(this);
				return;
			}

			ms_Instance = this;
			ms_AudioListener = GetComponent<AudioListener>();
		}

		/// <summary>
		/// Only the singleton continues. If the SDK proxy's Init returns false, Initialize runs
		/// immediately; if it returns true, Initialize waits for the proxy's callback.
		/// </summary>
		private void Start()
		{
			if( ms_Instance != this )
				return;

			if (!manualStart)
			{
				ms_NeedInitAssetMananger = true;
			}

			if (AppInstance.sdkProxy != null)
			{
				if (!AppInstance.sdkProxy.Init(()=>{ Initialize(); }))
				{
					Initialize();
				}
			}
			else
			{
				Initialize();
			}
		}

        /// <summary>
        /// Escape and the screenshot key are handled on every AppStarter, including duplicates not
        /// yet destroyed. The debug level is reapplied every frame from the platform setting,
        /// overriding the Log level set at version completion.
        /// </summary>
        private void Update()
        {
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				AppInstance.Quit();
				return;
			}

			if( Input.GetKeyUp( screenshotKey ) )
				Screenshot();

			if (ms_Instance == this)
			{
				if (null != ms_PlatformSetting)
				{
					DebugHelper.Level = ms_PlatformSetting.debugLevel;
				}

				AssetManager.Update();

				if (AppInstance.app != null)
				{
					AppInstance.app.Update();
				}
			}
        }

        private void LateUpdate()
        {
			if (ms_Instance == this && AppInstance.app != null)
			{
				AppInstance.app.LateUpdate();
			}

			int count = ms_DestroyList.Count;
			for (int i = 0; i < count; ++i)
			{
				var duplicate = ms_DestroyList[i];

				CoreUtility.Destroy(duplicate.gameObject);
			}
			ms_DestroyList.Clear();
        }

        private void FixedUpdate()
        {
			if (ms_Instance == this && AppInstance.app != null)
			{
				AppInstance.app.FixedUpdate();
			}
        }

        /// <summary>
        /// Destroying the singleton shuts the app down; DoShutdown's own guard stops a repeated
        /// call.
        /// </summary>
        private void OnDestroy()
        {
			if (ms_Instance == this && AppInstance.app != null)
			{
				AppInstance.app.DoShutdown();
			}
        }

        /// <summary>
        /// The Resource loader skips reading version files and completes setup at once.
        /// </summary>
        private void Initialize()
        {
            int count = platformSettings.Count;
			for (int i = 0; i < count; ++i)
			{
				PlatformSetting setting = platformSettings[i];
				if (setting.platform == Application.platform)
				{
					ms_PlatformSetting = setting;
					break;
				}
			}

			if (null == ms_PlatformSetting)
			{
				DebugHelper.LogException(new NotImplementedException("The current platform no configuration information, please add " + Application.platform.ToString() + " to platformSettings."));
			}

            if (ms_PlatformSetting.assetLoader != AssetLoaderType.Resource)
            {
                ExternalCoroutine(SetupVersion);
            }
            else
            {
                OnSetupVersionCompleted();
            }
        }

		static private void SwitchAudioListener( Camera target )
		{
			if( ms_AudioListener == null )
				return;

			if( target == null )
			{
				ms_AudioListener.enabled = true;
			}
			else
			{
				ms_AudioListener.enabled = false;
			}
		}

		private IEnumerator SetupVersion()
		{
			string versionFile = PathHelper.AppUrl("version.txt");
			WWW www = new WWW(versionFile);
			yield return www;
			if( www.text == null )
			{
				DebugHelper.LogError("Could not load application version file. \r\n" + versionFile);
			}
			else
			{
				m_AppVersion = www.text;
			}

			string doubleCheckLocalVersion = PathHelper.LocalPath( "version.txt");

			try
			{
				StreamReader versionInfo = File.OpenText(doubleCheckLocalVersion);
				if( versionInfo != null )
				{
					m_LocalVersion = versionInfo.ReadLine();
					versionInfo.Close();
				}
			}
			catch(Exception)
			{
				m_LocalVersion = string.Empty;
			}

			OnSetupVersionCompleted();
		}

		/// <summary>
		/// Applies the loading priority, marks versions ready for ManualStart and adds
		/// ImmortalComponent. The flag is reset before InitializeAssetManager so the manager is
		/// started only once.
		/// </summary>
		private void OnSetupVersionCompleted()
		{

			Application.backgroundLoadingPriority = ms_PlatformSetting.loadingPriority;
			ms_VersionAlreadySetup = true;

			gameObject.AddComponent<ImmortalComponent>();

			DebugHelper.Level = DebugLevel.Log;

			if( manualStart && Application.loadedLevelName != startLevelName )
			{
				Application.LoadLevel( startLevelName );
			}

			if( ms_NeedInitAssetMananger )
			{
				ms_NeedInitAssetMananger = false;
				InitializeAssetManager();
			}
		}

		/// <summary>
		/// Keeps the screen awake and picks a loader; only BundleRemote gets an updater, the others
		/// pass null. A server URL ending in "assets" becomes "assets/" before reaching
		/// HttpUpdater. The handler is subscribed before Initialize so a completion raised during
		/// that call is not missed.
		/// </summary>
		private static void InitializeAssetManager()
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			AssetLoader loader = null;
			AssetUpdater updater = null;
			switch( ms_PlatformSetting.assetLoader )
			{
			case AssetLoaderType.Resource:
				loader = new AssetDefaultLoader();
				break;
			
			case AssetLoaderType.BundleLocal:
				loader = new AssetBundleLoader();
				break;

			case AssetLoaderType.BundleRemote:
				loader = new AssetBundleLoader();
				string serverURL = Instance.assetServerURL;
				if( serverURL.Length > 0 && serverURL[serverURL.Length - 1] != '/' )
				{
					serverURL = serverURL + '/';
				}
				updater = new HttpUpdater( serverURL, ms_PlatformSetting.pathName, Instance.remoteTimeout );
				break;
			}

			loader.strategy = new AssetAutoStrategy();
			AssetManager.InitializedEvent += Instance.OnInitializedAssetManager;
			AssetManager.Initialize(loader, updater);
		}

		/// <summary>
		/// Creates the entry class only if no AppInstance exists; its constructor registers it as
		/// AppInstance.app. The handler unsubscribes itself so a later initialization does not run
		/// this again. It logs and stops if no instance results.
		/// </summary>
		private void OnInitializedAssetManager()
		{
			if (AppInstance.app == null)
			{
				RuntimeHelper.Instance(appClass);
			}

			AssetManager.InitializedEvent -= OnInitializedAssetManager;

            if (AppInstance.app == null || AppInstance.app == null)
            {
                DebugHelper.LogException(new Exception("Entry class is not exist or incorrect."));
                return;
            }

            AppInstance.app.Initialize();
        }
	}
}
