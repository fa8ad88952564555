/*
 * Runs the startup screen through splash, movie and loading steps in that order. Splash textures
 * cross-fade on one surface. The movie step only resets the camera. Loading starts the app and
 * shows asset loading and updating in a progress bar, a note label, a message box and a
 * new-version log box. Awake prepares every step hidden, Start enters the splash, and Update ticks
 * all three, with splash and loading acting only while their flags are set. Loading subscribes to
 * AssetManager and updater events, OnAssetCompleted removes them, and error and version prompts
 * wait on the retry, quit and OK handlers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.App;
using CoreSystem.Asset;
using CoreSystem.Assistant;

public class StaterMain : MonoBehaviour
{
    #region splash member

    /// <summary>
    /// splashIntervalTime is how long each texture shows in seconds, and the fade lasts
    /// splashFadeFactor of that interval. With the defaults, 2.0 × 0.3 gives a 0.6 s fade.
    /// </summary>
    public float splashIntervalTime = 2.0f;
    public float splashFadeFactor = 0.3f;
    public List<Texture> splashTextures = new List<Texture>();
    public Shader splashShader;
    public UITexture splashSurface;

    /// <summary>
    /// The elapsed time resets for each texture. The index points at the texture being faded in,
    /// and once it reaches splashTextures.Count the splash is complete.
    /// </summary>
    private float m_SplashElapsedTime = 0.0f;
    private int m_SplashIndex = 0;

    private bool m_SplashStep = false;

    #endregion // splash member

    #region loading member

    [SerializeField]
    private UILabel m_NoteMessage;

    [SerializeField]
    private UISlider progressBar;
    [SerializeField]
    private UILabel m_ProgressNumber;

    [SerializeField]
    private GameObject msgBox;
    [SerializeField]
    private UILabel m_MsgBoxMessage;
    [SerializeField]
    private GameObject msgBoxRetry;
    [SerializeField]
    private GameObject msgBoxQuit;

    [SerializeField]
    private GameObject logBox;
    [SerializeField]
    private UILabel m_LogBoxMessage;
    [SerializeField]
    private UILabel m_LogBoxLastVersion;
    [SerializeField]
    private UILabel m_LogBoxNewVersion;
    [SerializeField]
    private UILabel m_LogBoxTotalSize;
    [SerializeField]
    private UILabel m_LogBoxNetType;

    private bool m_LoadingStep = false;

    public bool outputErrorDetail = false;

    private Action m_RetryHandler;
    private Action m_QuitHandler;

    /// <summary>
    /// InitLoading replaces this default with the Retry button's scene x. With both buttons shown,
    /// Retry sits at this x and Quit at its negation.
    /// </summary>
    private float m_ButtonOffsetX = -200.0f;

    public string noteMessage
    {
        set
        {
            m_NoteMessage.text = value;
        }
    }

    public string progressNumber
    {
        set
        {
            m_ProgressNumber.text = value;
        }
    }

    public string msgBoxMessage
    {
        get
        {
            return m_MsgBoxMessage.text;
        }
        set
        {
            m_MsgBoxMessage.text = value;
        }
    }

    public string logBoxMessage
    {
        set
        {
            m_LogBoxMessage.text = value;
        }
    }

    public string logBoxLastVersion
    {
        set
        {
            m_LogBoxLastVersion.text = value;
        }
    }

    public string logBoxNewVersion
    {
        set
        {
            m_LogBoxNewVersion.text = value;
        }
    }

    /// <summary>
    /// Takes a byte count and displays it through CalculateSize.
    /// </summary>
    public int logBoxTotalSize
    {
        set
        {
            m_LogBoxTotalSize.text = CalculateSize(value);
        }
    }

    public string logBoxNetType
    {
        set
        {
            m_LogBoxNetType.text = value;
        }
    }

    #endregion // loading member

    #region splash function

    /// <summary>
    /// Without a surface or textures, the splash is skipped and the next step starts immediately.
    /// </summary>
    private void EnterSplashStep()
    {
        if (splashSurface == null || splashTextures.Count == 0)
        {
            OnSplashCompleted();
            return;
        }

        TryActivePanel(splashSurface, true);
        splashSurface.gameObject.SetActive(true);
        m_SplashStep = true;
    }

    /// <summary>
    /// Keeps the surface and its panel hidden until EnterSplashStep. The material starts on the
    /// first texture with _Factor at 0.
    /// </summary>
    private void InitSplash()
    {
        if (splashSurface == null || splashTextures.Count == 0)
        {
            return;
        }

        TryActivePanel(splashSurface, false);
        splashSurface.gameObject.SetActive(false);
        splashSurface.material = new Material(splashShader);
        splashSurface.material.mainTexture = splashTextures[0];
        splashSurface.material.SetFloat("_Factor", 0.0f);
    }

    private void OnSplashCompleted()
    {
        if (splashSurface != null)
        {
            splashSurface.gameObject.SetActive(false);
            TryActivePanel(splashSurface, false);
        }

        m_SplashStep = false;
        EnterMovieStep();
    }

    /// <summary>
    /// Only transitions with an index above 0 fade. _Factor rises as elapsed divided by (fade
    /// factor × interval) until the fade window ends. With interval 2 and factor 0.3, 0.3 s gives
    /// 0.5, and nothing more is set from 0.6 s on. Once the interval passes, the next texture is
    /// selected.
    /// </summary>
    private void UpdateSplash()
    {
        if (!m_SplashStep || IsSplashCompleted())
        {
            return;
        }

        m_SplashElapsedTime += Time.deltaTime;
        if (m_SplashElapsedTime <= splashIntervalTime)
        {
            if (m_SplashIndex == 0 || m_SplashElapsedTime >= splashFadeFactor * splashIntervalTime)
            {
                return;
            }

            splashSurface.material.SetFloat("_Factor", m_SplashElapsedTime / (splashFadeFactor * splashIntervalTime));
            return;
        }

        // NextSplash returns false for a null texture after advancing the index, so this loop
        // skips every null entry.
        while (!NextSplash()) { }
    }

    /// <summary>
    /// Each transition gets a fresh material that uses the previous entry as the main texture and
    /// the current one as _NextTex, with _Factor back at 0. Returns true once a transition is set
    /// up or all textures are done.
    /// </summary>
    private bool NextSplash()
    {
        m_SplashElapsedTime = 0.0f;
        ++ m_SplashIndex;
        if (IsSplashCompleted())
        {
            OnSplashCompleted();
            return true;
        }

        if (splashTextures[m_SplashIndex] == null)
        {
            return false;
        }

        splashSurface.material = new Material(splashShader);
        splashSurface.material.mainTexture = splashTextures[m_SplashIndex - 1];
        splashSurface.material.SetTexture("_NextTex", splashTextures[m_SplashIndex]);
        splashSurface.material.SetFloat("_Factor", 0.0f);
        
        return true;
    }

    private bool IsSplashCompleted()
    {
        return m_SplashIndex >= splashTextures.Count;
    }

    #endregion // splash function

    #region movie function

    /// <summary>
    /// The movie step has no content of its own: it resets the camera and goes straight to loading.
    /// </summary>
    private void EnterMovieStep()
    {
        AppStarter.CameraChanged(null);
        EnterLoadingStep();
    }

    private void InitMovie()
    {
    }

    private void UpdateMovie()
    {
    }

    #endregion // movie function

    #region loading function

    /// <summary>
    /// Handlers are added before AppStarter.ManualStart so that events it raises reach them.
    /// </summary>
    private void EnterLoadingStep()
    {
        m_LoadingStep = true;

        TryActivePanel(m_NoteMessage, true);
        HideMsgBox();
        HideLogBox();
        ShowHUDContent();

        AssetManager.InitializeEvent += OnAssetInitialize;
        AssetManager.InitiatingEvent += OnLoaderInitiating;
        AssetManager.InitializedEvent += OnAssetCompleted;
        AppStarter.ManualStart();
    }

    /// <summary>
    /// Reads the Retry button's x before any ShowMsgBox call moves it.
    /// </summary>
    private void InitLoading()
    {
        m_ButtonOffsetX = msgBoxRetry.transform.position.x;
        TryActivePanel(m_NoteMessage, false);
    }

    /// <summary>
    /// Until AppStarter.IsStart reports true, the network label refreshes every frame, but only
    /// while the log box is visible.
    /// </summary>
    private void UpdateLoading()
    {
        if (!m_LoadingStep)
        {
            return;
        }

        // The bar follows app.initalProgress only with the BundleLocal loader. Otherwise the updater
        // events drive it through ApplyProgress.
        if (AppInstance.app != null && AppStarter.platformSetting.assetLoader == AssetLoaderType.BundleLocal)
        {
            progressBar.value = AppInstance.app.initalProgress;
            progressNumber = ((int)(progressBar.value * 100.0f)).ToString() + " %";
        }

        if (AppStarter.IsStart())
        {
            return;
        }

        RefreshNetType();
    }

    #endregion // loading function

    #region asset callback handler

    /// <summary>
    /// Resets the bar and picks the note text by loader type, with one text for BundleRemote and
    /// another for the rest. Updater handlers attach only when an updater exists.
    /// </summary>
    private void OnAssetInitialize()
    {
        progressBar.value = 0.0f;

        if (AppStarter.platformSetting.assetLoader == AssetLoaderType.BundleRemote)
        {
            noteMessage = "正在连接到服务器，请稍后......";
        }
        else
        {
            noteMessage = "正在准备资源，请稍后......";
        }

        ShowHUDContent();
        if (AssetManager.updater != null)
        {
            // Auto download is off so NewVersion can show the log box first. Download then starts
            // from OnLogBoxOk or the Download retry.
            AssetManager.updater.isAutoDownload = false;

            AssetManager.updater.ErrorEvent += OnAssetError;
            AssetManager.updater.StepEvent += OnUpdaterStep;
            AssetManager.updater.DownloadEvent += OnAssetDownload;
        }
    }

    private void OnLoaderInitiating(float percentage)
    {
        ApplyProgress(percentage, "游戏初始化中，请稍后......");
    }

    private void ApplyProgress(float percentage, string content)
    {
        noteMessage = content;
        progressBar.value = percentage;
        // Adds 1 and caps at 100. For example, 0.5 shows "51 %", 0.0 shows "1 %", and 0.995 or 1.0
        // show "100 %".
        progressNumber = ((int)Mathf.Min(percentage * 100.0f + 1, 100.0f)).ToString() + " %";
    }

    private void OnAssetDownload(string file, float percentage)
    {
        ApplyProgress(percentage, "正在更新游戏，请稍后......");
    }

    /// <summary>
    /// Only Connect and Download set a retry action. Connect restarts the app start after 0.5 s,
    /// and Download restarts the download. For any other error shown with a Retry button,
    /// OnMsgBoxRetry quits unless a handler from an earlier error is still pending.
    /// </summary>
    private void OnAssetError(AssetUpdater.ErrorType type, string message)
    {
        switch (type)
        {
            case AssetUpdater.ErrorType.Setting:
                msgBoxMessage = "程序配置出错，请重新下载安装包。";
                ShowMsgBox(false, true);
                break;
            case AssetUpdater.ErrorType.Connect:
                m_RetryHandler = new Action(() =>
                {
                    HideMsgBox();
                    WaittingInvoke(0.5f, () =>
                    {
                        AppStarter.ManualStart();
                    });
                });
                msgBoxMessage = "连接服务器失败，请检查网络后重试。";
                ShowMsgBox(true, true);
                break;
            case AssetUpdater.ErrorType.Download:
                m_RetryHandler = new Action(() =>
                {
                    HideMsgBox();
                    WaittingInvoke(0.5f, () =>
                    {
                        AssetManager.updater.BeginDownload();
                    });
                });
                msgBoxMessage = "资源下载失败，请检查网络后重试。";
                ShowMsgBox(true, true);
                break;
            case AssetUpdater.ErrorType.Access:
                msgBoxMessage = string.Format("访问本地资源文件失败\n\n你可以关闭其他文件后再重试。");
                ShowMsgBox(true, false);
                break;
            case AssetUpdater.ErrorType.Data:
                msgBoxMessage = "资源数据出错，请退出程序后重试。";
                ShowMsgBox(false, true);
                break;
            case AssetUpdater.ErrorType.Missing:
                msgBoxMessage = "资源数据丢失，请退出程序后重试。";
                ShowMsgBox(false, true);
                break;
            default:
                break;
        }

        // In debug mode the updater's own message is appended for every error type, including
        // unlisted ones for which no box was shown.
        if (AppStarter.platformSetting.debugMode)
        {
            msgBoxMessage += "\n\n" + message;
        }
    }

    /// <summary>
    /// Every step shows the HUD again and resets the number to "0 %" before choosing the note text.
    /// </summary>
    private void OnUpdaterStep(AssetUpdater.ProcessStep step)
    {
        ShowHUDContent();
        progressNumber = "0 %";

        switch (step)
        {
            case AssetUpdater.ProcessStep.CheckVersion:
                noteMessage = "正在检测新版本，请稍后......";
                break;
            case AssetUpdater.ProcessStep.PreperData:
                noteMessage = "正在准备核心资源文件，请稍后......";
                break;
            case AssetUpdater.ProcessStep.Validate:
                noteMessage = "正在验证本地资源文件，请稍后......";
                break;
            case AssetUpdater.ProcessStep.NewVersion:
                {
                    AssetUpdater.NewVersionInfo newVersionInfo = AssetManager.updater.newVersionInfo;

                    logBoxMessage = newVersionInfo.message;
                    logBoxLastVersion = newVersionInfo.lastVersion;
                    logBoxNewVersion = newVersionInfo.newVersion;
                    logBoxTotalSize = newVersionInfo.totalSize;

                    // Matching version strings mean the local files differ from the expected ones.
                    // With outputErrorDetail off, the notes are replaced by a red warning written
                    // in NGUI colour tags.
                    if (newVersionInfo.newVersion == newVersionInfo.lastVersion && !outputErrorDetail)
                    {
                        logBoxMessage = "\r\n[ff0000]本地资源有丢失或者修改，请选择更新重新下载资源！[-]";
                    }

                    // needRedownload shows only a Quit box. Otherwise the log box replaces the
                    // HUD, and OnAssetDownload with 0 primes the bar at 0 and the number at "1 %".
                    if (newVersionInfo.needRedownload)
                    {
                        msgBoxMessage = "有新版本更新，请重新下载安装包！";
                        ShowMsgBox(false, true);
                    }
                    else
                    {
                        ShowLogBox();
                        // Runs after the text is assigned so the collider matches the new text.
                        m_LogBoxMessage.ResizeCollider();
                        RefreshNetType();
                        HideHUDContent();
                        OnAssetDownload(string.Empty, 0.0f);
                    }
                    break;
                }
            default:
                break;
        }
    }

    #endregion // asset callback function

    #region ui control function

    /// <summary>
    /// Carrier data shows the red label; any other reachability, including NotReachable, shows the
    /// green WIFI label.
    /// </summary>
    private void RefreshNetType()
    {
        if (!logBox.activeSelf)
        {
            return;
        }

        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            logBoxNetType = "[ff0000]2G/3G[-]";
        }
        else
        {
            logBoxNetType = "[00ff00]WIFI[-]";
        }
    }

    /// <summary>
    /// Detaches every handler added in EnterLoadingStep and OnAssetInitialize. m_LoadingStep stays
    /// true, so UpdateLoading keeps running.
    /// </summary>
    private void OnAssetCompleted()
    {
        AssetManager.InitializeEvent -= OnAssetInitialize;
        AssetManager.InitiatingEvent -= OnLoaderInitiating;
        AssetManager.InitializedEvent -= OnAssetCompleted;

        if (AssetManager.updater != null)
        {
            AssetManager.updater.DownloadEvent -= OnAssetDownload;
            AssetManager.updater.ErrorEvent -= OnAssetError;
            AssetManager.updater.StepEvent -= OnUpdaterStep;
        }
    }

    /// <summary>
    /// With auto download turned off in OnAssetInitialize, this is where an accepted update starts
    /// downloading.
    /// </summary>
    private void OnLogBoxOk()
    {
        HideLogBox();
        ShowHUDContent();

        AssetUpdater.NewVersionInfo newVersionInfo = AssetManager.updater.newVersionInfo;
        if (newVersionInfo.needRedownload)
        {
            AppInstance.Quit();
        }
        else
        {
            AssetManager.updater.BeginDownload();
        }
    }

    /// <summary>
    /// A retry action runs once and is cleared; without one, Retry quits the app.
    /// </summary>
    private void OnMsgBoxRetry()
    {
        if (m_RetryHandler != null)
        {
            m_RetryHandler();
            m_RetryHandler = null;
        }
        else
        {
            AppInstance.Quit();
        }
    }

    /// <summary>
    /// Without a quit action, Quit ends the app through AppInstance.Quit.
    /// </summary>
    private void OnMsgBoxQuit()
    {
        if (m_QuitHandler != null)
        {
            m_QuitHandler();
            m_QuitHandler = null;
        }
        else
        {
            AppInstance.Quit();
        }
    }

    private void ShowLogBox()
    {
        if (logBox.activeSelf)
        {
            return;
        }

        logBox.SetActive(true);
    }

    private void HideLogBox()
    {
        if (!logBox.activeSelf)
        {
            return;
        }

        logBox.SetActive(false);
    }

    /// <summary>
    /// A single visible button is centred at x 0. Two buttons sit at m_ButtonOffsetX and its
    /// negation, for example -200 and 200. After each move, the button's UIButtonOffset is
    /// destroyed and re-added with its duration, hover, pressed and tweenTarget copied over.
    /// </summary>
    private void ShowMsgBox(bool retry, bool quit)
    {
        HideHUDContent();

        msgBox.SetActive(true);
        msgBoxRetry.SetActive(retry);
        msgBoxQuit.SetActive(quit);

        // Counts the visible buttons, from 0 to 2, to choose between centred and split placement.
        int enableCount = Convert.ToInt32(retry) + Convert.ToInt32(quit);
        if (retry)
        {
            msgBoxRetry.transform.position = new Vector3(enableCount == 1 ? 0.0f : m_ButtonOffsetX,
                msgBoxRetry.transform.position.y, msgBoxRetry.transform.position.z);
            UIButtonOffset offset = msgBoxRetry.GetComponent<UIButtonOffset>();
            if (offset != null)
            {
                float duration = offset.duration;
                Vector3 hover = offset.hover;
                Vector3 pressed = offset.pressed;
                Transform tweenTarget = offset.tweenTarget;

                CoreUtility.Destroy(offset);
                offset = msgBoxRetry.AddComponent<UIButtonOffset>();
                offset.duration = duration;
                offset.hover = hover;
                offset.pressed = pressed;
                offset.tweenTarget = tweenTarget;
            }

        }

        if (quit)
        {
            msgBoxQuit.transform.position = new Vector3(enableCount == 1 ? 0.0f : -m_ButtonOffsetX,
                msgBoxQuit.transform.position.y, msgBoxQuit.transform.position.z);
            UIButtonOffset offset = msgBoxQuit.GetComponent<UIButtonOffset>();
            if (offset != null)
            {
                float duration = offset.duration;
                Vector3 hover = offset.hover;
                Vector3 pressed = offset.pressed;
                Transform tweenTarget = offset.tweenTarget;

                CoreUtility.Destroy(offset);
                offset = msgBoxQuit.AddComponent<UIButtonOffset>();
                offset.duration = duration;
                offset.hover = hover;
                offset.pressed = pressed;
                offset.tweenTarget = tweenTarget;
            }
            msgBoxQuit.SetActive(true);
        }
    }

    /// <summary>
    /// The HUD comes back even when the box is already hidden.
    /// </summary>
    private void HideMsgBox()
    {
        ShowHUDContent();

        if (!msgBox.activeSelf)
        {
            return;
        }

        msgBox.SetActive(false);
    }

    private void ShowHUDContent()
    {
        if (!progressBar.gameObject.activeSelf)
        {
            progressBar.gameObject.SetActive(true);
        }

        if (!m_NoteMessage.gameObject.activeSelf)
        {
            m_NoteMessage.gameObject.SetActive(true);
        }
    }

    private void HideHUDContent()
    {
        if (progressBar.gameObject.activeSelf)
        {
            progressBar.gameObject.SetActive(false);
        }

        if (m_NoteMessage.gameObject.activeSelf)
        {
            m_NoteMessage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Zero gives "Unknown". Each unit steps up at 1024, and "#.#" drops a trailing zero. For
    /// example, 512 gives "512 B", 1536 gives "1.5 KB", 2048 gives "2 KB" and 5242880 gives "5 MB".
    /// </summary>
    private string CalculateSize(int size)
    {
        if (size == 0)
        {
            return "Unknown";
        }

        float bytes = size;
        float kb = bytes / 1024.0f;

        if (kb < 1)
        {
            return bytes.ToString("#.#") + " B";
        }

        float mb = kb / 1024.0f;
        if (mb < 1)
        {
            return kb.ToString("#.#") + " KB";
        }

        float Gb = mb / 1024.0f;
        if (Gb < 1)
        {
            return mb.ToString("#.#") + " MB";
        }

        return Gb.ToString("#.#") + " GB";
    }

    /// <summary>
    /// The string form of StartCoroutine passes a single argument, so the delay and the handler
    /// travel together in one object array.
    /// </summary>
    private void WaittingInvoke(float second, DefaultHandler handle)
    {
        StartCoroutine("WaitMethod", new object[] { second, handle });
    }

    private IEnumerator WaitMethod(object param)
    {
        object[] paramArray = param as object[];
        yield return new WaitForSeconds((float)paramArray[0]);

        DefaultHandler handle = (DefaultHandler)paramArray[1];
        handle();
    }

    #endregion // ui control function

    /// <summary>
    /// Installs Application.Quit as CoreUtility.quitImpl, then hides and prepares each step before
    /// Start enters the splash.
    /// </summary>
    private void Awake()
    {
        CoreUtility.quitImpl = () =>
        {
            Application.Quit();
        };

        InitSplash();
        InitMovie();
        InitLoading();
    }

    private void Start()
    {
        EnterSplashStep();
    }

    private void Update()
    {
        UpdateSplash();
        UpdateMovie();
        UpdateLoading();
    }

    /// <summary>
    /// Walks up from the component, including its own node, to the nearest UIPanel and toggles that
    /// panel's GameObject. If no panel is found, nothing changes.
    /// </summary>
    private void TryActivePanel(Component component, bool active)
    {
        if (component == null)
        {
            return;
        }

        for (Transform node = component.transform; node != null; node = node.parent)
        {
            UIPanel panel = node.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.gameObject.SetActive(active);
                break;
            }
        }
    }
}
