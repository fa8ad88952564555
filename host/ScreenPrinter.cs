// Prints what the screen shows as it changes: the splash image and its fade, every visible label
// and progress bar, the boxes and labels OnGUI draws, and the app once AppStarter has created and
// initialized it; with Watch, also each asset the asset manager loads, and the objects of a
// loaded scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using CoreSystem.App;
using CoreSystem.Asset;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Print builds a fresh snapshot each call, mapping a key (an object's path, an "OnGUI" index,
    /// "SDK" or "App") to the text it shows, and diffs it against the previous snapshot. Only new
    /// or changed entries are written, and keys that vanished are written as "(hidden)". Watch
    /// subscribes once to the asset manager's events, and those handlers write through the same
    /// Write as Print. Every line gets the frame number, is kept in lines and goes to the console.
    /// Path gives the keys here and the paths ScreenCommands looks objects up by.
    /// </summary>
    public class ScreenPrinter
    {
        /// <summary>
        /// The snapshot from the previous Print. It is replaced whole at the end of each Print,
        /// never edited in place.
        /// </summary>
        private Dictionary<string, string> m_Shown = new Dictionary<string, string>();
        private readonly List<string> m_Lines = new List<string>();

        /// <summary>Every line printed so far.</summary>
        public List<string> lines
        {
            get { return m_Lines; }
        }

        public static bool IsAppInitialized()
        {
            // Reads AppInstance's private m_Isinitialized flag by reflection, so it reports the
            // app's own state; false while AppInstance.app is null.
            FieldInfo field = typeof(AppInstance).GetField("m_IsInitialized", BindingFlags.Instance | BindingFlags.NonPublic);
            return AppInstance.app != null && (bool)field.GetValue(AppInstance.app);
        }

        /// <summary>Prints the asset manager's loads and failures as they come, and each loaded scene.</summary>
        public void Watch()
        {
            AssetManager.AssetLoadedEvent += delegate(AssetEventArgs args)
            {
                List<string> names = new List<string>();
                // A null results array counts as empty.
                foreach (UnityEngine.Object item in args.results ?? new UnityEngine.Object[0])
                    names.Add(item.name);
                // The source object's name is shown only when there are no results.
                if (names.Count == 0 && args.source != null)
                    names.Add("source " + args.source.name);
                Write("Loaded " + args.name + (names.Count > 0 ? ": " + string.Join(", ", names.ToArray()) : string.Empty));
            };
            AssetManager.AssetLoadFailedEvent += delegate(AssetEventArgs args) { Write("Failed " + args.name); };
            AssetManager.SceneLoadedEvent += delegate(string name)
            {
                // Scene events whose name differs from the current level name (ignoring case)
                // print nothing.
                if (!StringComparer.OrdinalIgnoreCase.Equals(name, Application.loadedLevelName))
                    return;
                foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
                {
                    // Only root objects are listed, with their child counts, not the whole
                    // hierarchy.
                    if (go.transform.parent == null)
                        Write("Scene " + name + ": " + go.name + " at " + go.transform.position + " with " + go.transform.childCount + " children");
                }
            };
        }

        /// <summary>Prints the changes since the last call.</summary>
        public void Print()
        {
            Dictionary<string, string> shown = new Dictionary<string, string>();
            foreach (UITexture texture in UnityEngine.Object.FindObjectsOfType<UITexture>())
            {
                Material material = texture.material;
                if (material == null)
                    continue;
                // Shows the current texture, then "-> next" only when _NextTex is set and differs,
                // then _Factor to one decimal: Splash1 fading to Splash2 at 0.45 prints "Splash1
                // -> Splash2 fade 0.5" (rounded).
                Texture next = material.GetTexture("_NextTex");
                // Keys are paths, so two objects with the same path share one entry and the one
                // found last wins.
                shown[Path(texture.transform)] = material.mainTexture.name
                    + (next != null && next != material.mainTexture ? " -> " + next.name : string.Empty)
                    + string.Format(" fade {0:0.0}", material.GetFloat("_Factor"));
            }
            foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
                shown[Path(label.transform)] = label.text;
            foreach (UISlider slider in UnityEngine.Object.FindObjectsOfType<UISlider>())
                shown[Path(slider.transform)] = slider.value.ToString("0.00");
            // OnGUI items are keyed by their draw order, so a box drawn earlier or later shifts
            // the keys and shows up as changes.
            for (int i = 0; i < GUI.drawn.Count; ++i)
                shown["OnGUI " + i] = GUI.drawn[i].Value;
            if (AppInstance.sdkProxy != null)
                shown["SDK"] = "channel " + AppInstance.sdkProxy.GetChannel() + ", package " + AppInstance.sdkProxy.GetPackage();
            if (AppInstance.app != null)
                shown["App"] = AppInstance.app.GetType().FullName + (IsAppInitialized() ? " initialized" : " created");

            foreach (KeyValuePair<string, string> item in shown)
            {
                string old;
                // A key printed the first time, or whose text changed ("Loading" to "Loading."),
                // is written; an unchanged one is not.
                if (!m_Shown.TryGetValue(item.Key, out old) || old != item.Value)
                    Write(item.Key + ": " + item.Value);
            }
            foreach (string key in m_Shown.Keys)
            {
                if (!shown.ContainsKey(key))
                    Write(key + ": (hidden)");
            }
            // The next call then diffs against this frame only.
            m_Shown = shown;
        }

        private void Write(string line)
        {
            // The frame number is right-aligned in four columns: frame 7 gives "[   7] ...".
            line = string.Format("[{0,4}] {1}", Time.frameCount, line);
            m_Lines.Add(line);
            Console.WriteLine(line);
        }

        internal static string Path(Transform node)
        {
            string path = node.name;
            // The loop stops before the topmost ancestor, so the root's name is left out: UI
            // Root/LoadingPanel/MsgBox/Retry becomes "LoadingPanel/MsgBox/Retry", and a root
            // object's path is just its own name.
            for (Transform parent = node.parent; parent != null && parent.parent != null; parent = parent.parent)
                path = parent.name + "/" + path;
            return path;
        }
    }
}
