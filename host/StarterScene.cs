// The Starter scene, built in code as Unity would load it from the scene file: the objects, their
// components and the values the scene sets on them; then the objects wake in scene order.
using System.Collections.Generic;
using System.Reflection;
using CoreSystem.App;
using CoreSystem.Asset;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Load creates every root object inactive, adds the components, and sets their public and
    /// private fields from Settings and from the other objects. Only then does it activate the
    /// roots in the order they were made, so no component wakes before all its references are set.
    /// The fields keep the objects the host drives later. shownButton picks the message StaterMain
    /// would get from the first button of the box now showing, and Press sends it. Program polls
    /// shownButton every frame and calls Press after a box has shown for a second.
    /// </summary>
    public class StarterScene
    {
        public AppStarter starter;
        public StaterMain main;
        public AndroidSDKProxy sdkProxy;
        public GameObject logBox;
        public GameObject msgBox;
        public GameObject msgBoxRetry;

        /// <summary>The scene's settings that a run may change before it wakes.</summary>
        public class Settings
        {
            /// <summary>
            /// The defaults; Program replaces appClass and may change the loader and server URL.
            /// </summary>
            public AssetLoaderType assetLoader = AssetLoaderType.Resource;
            public string assetServerURL = string.Empty;
            public bool enableSDK = true;
            public string appClass = "CoreSystem.Basis.AppFramwork";
        }

        public static StarterScene Load(Settings settings)
        {
            // Set first, because ScreenPrinter's scene handler compares scene names against
            // loadedLevelName.
            Application.loadedLevelName = "Starter";
            StarterScene scene = new StarterScene();
            List<GameObject> roots = new List<GameObject>();

            GameObject starterObject = Inactive("AppStarter", roots);
            starterObject.AddComponent<AudioListener>();
            scene.starter = starterObject.AddComponent<AppStarter>();
            scene.starter.appClass = settings.appClass;
            scene.starter.manualStart = true;
            scene.starter.enableSDK = settings.enableSDK;
            scene.starter.assetServerURL = settings.assetServerURL;
            // A single platform entry for whatever Application.platform is when Load runs, so
            // --android must be parsed before Load to take effect.
            AppStarter.PlatformSetting platform = new AppStarter.PlatformSetting();
            platform.platform = Application.platform;
            platform.assetLoader = settings.assetLoader;
            scene.starter.platformSettings.Add(platform);

            GameObject sdkObject = Inactive("AndroidSDKProxy", roots);
            scene.sdkProxy = sdkObject.AddComponent<AndroidSDKProxy>();
            sdkObject.AddComponent<CoreSystem.Components.ImmortalComponent>();

            GameObject uiRoot = Inactive("UI Root", roots);
            GameObject splashPanel = Child("SplashPanel", uiRoot);
            splashPanel.AddComponent<UIPanel>();
            UITexture splashSurface = Child("SplashSurface", splashPanel).AddComponent<UITexture>();

            GameObject loadingPanel = Child("LoadingPanel", uiRoot);
            loadingPanel.AddComponent<UIPanel>();
            GameObject msgBox = Child("MsgBox", loadingPanel);
            GameObject msgBoxRetry = Child("Retry", msgBox);
            msgBoxRetry.transform.position = new Vector3(-200.0f, -100.0f, 0.0f);
            msgBoxRetry.AddComponent<UIButtonOffset>();
            GameObject msgBoxQuit = Child("Quit", msgBox);
            msgBoxQuit.transform.position = new Vector3(200.0f, -100.0f, 0.0f);
            msgBoxQuit.AddComponent<UIButtonOffset>();
            GameObject logBox = Child("LogBox", loadingPanel);
            scene.logBox = logBox;
            scene.msgBox = msgBox;
            scene.msgBoxRetry = msgBoxRetry;

            GameObject mainObject = Inactive("StaterMain", roots);
            scene.main = mainObject.AddComponent<StaterMain>();
            scene.main.splashShader = new Shader();
            scene.main.splashSurface = splashSurface;
            // Two 4×4 textures, named Splash1 and Splash2, in that order.
            for (int i = 1; i <= 2; ++i)
            {
                Texture2D splash = new Texture2D(4, 4);
                splash.name = "Splash" + i;
                scene.main.splashTextures.Add(splash);
            }
            // Private fields are filled by name. The two "Message" labels differ only by parent,
            // giving the paths LoadingPanel/MsgBox/Message and LoadingPanel/LogBox/Message.
            Set(scene.main, "m_NoteMessage", Label("NoteMessage", loadingPanel));
            Set(scene.main, "progressBar", Child("ProgressBar", loadingPanel).AddComponent<UISlider>());
            Set(scene.main, "m_ProgressNumber", Label("ProgressNumber", loadingPanel));
            Set(scene.main, "msgBox", msgBox);
            Set(scene.main, "m_MsgBoxMessage", Label("Message", msgBox));
            Set(scene.main, "msgBoxRetry", msgBoxRetry);
            Set(scene.main, "msgBoxQuit", msgBoxQuit);
            Set(scene.main, "logBox", logBox);
            Set(scene.main, "m_LogBoxMessage", Label("Message", logBox));
            Set(scene.main, "m_LogBoxLastVersion", Label("LastVersion", logBox));
            Set(scene.main, "m_LogBoxNewVersion", Label("NewVersion", logBox));
            Set(scene.main, "m_LogBoxTotalSize", Label("TotalSize", logBox));
            Set(scene.main, "m_LogBoxNetType", Label("NetType", logBox));

            // Wake order: AppStarter, AndroidSDKProxy, UI Root, then StaterMain.
            foreach (GameObject root in roots)
                root.SetActive(true);
            return scene;
        }

        /// <summary>
        /// The message StaterMain's button sends (the scene wires the NGUI buttons to it) for the
        /// first button of the box on show: OK on the log box, Retry, else Quit, on the message
        /// box; null while no box shows.
        /// </summary>
        public string shownButton
        {
            get
            {
                // The log box wins when both boxes are active.
                if (logBox.activeInHierarchy)
                    return "OnLogBoxOk";
                if (!msgBox.activeInHierarchy)
                    return null;
                // msgBox is known to be active here, so Retry's own flag decides between Retry and
                // Quit.
                return msgBoxRetry.activeSelf ? "OnMsgBoxRetry" : "OnMsgBoxQuit";
            }
        }

        /// <summary>Presses that button as the player would; the message sent, or null.</summary>
        public string Press()
        {
            string button = shownButton;
            // With RequireReceiver, Unity logs an error if StaterMain has no method of that name.
            if (button != null)
                main.SendMessage(button, null, SendMessageOptions.RequireReceiver);
            return button;
        }

        private static GameObject Inactive(string name, List<GameObject> roots)
        {
            GameObject go = new GameObject(name);
            // Deactivated before any child is added, so every child made with Child stays inactive
            // in the hierarchy until its root is activated.
            go.SetActive(false);
            roots.Add(go);
            return go;
        }

        private static GameObject Child(string name, GameObject parent)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        private static UILabel Label(string name, GameObject parent)
        {
            return Child(name, parent).AddComponent<UILabel>();
        }

        /// <summary>A private field the scene file sets, as [SerializeField] lets it.</summary>
        private static void Set(object target, string field, object value)
        {
            // The name must match a private instance field declared on the target's own type;
            // otherwise GetField returns null and SetValue throws.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
