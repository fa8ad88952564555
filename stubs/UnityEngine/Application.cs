// Stand-in for Unity's Application, written for this project's host; not Unity's code.
// The host sets platform, dataPath and internetReachability as a device would report them.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The platform the player reports; a setting of the host.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>The player's data folder; a setting of the host.</summary>
        public static string dataPath = Path.Combine(Environment.CurrentDirectory, "Data");

        /// <summary>The files shipped with the player, read through WWW; under dataPath.</summary>
        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        /// <summary>The writable folder of the player; a setting of the host.</summary>
        public static string persistentDataPath = Path.Combine(Environment.CurrentDirectory, "Persistent");

        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

        public static string loadedLevelName = string.Empty;

        /// <summary>Set once Quit has been called; the host ends its frame loop on it.</summary>
        public static bool isQuitting { get; private set; }

        public static bool isEditor { get { return false; } }

        public static bool isPlaying { get { return true; } }

        public static void Quit()
        {
            isQuitting = true;
        }

        /// <summary>
        /// Loads a level: the root objects not kept by DontDestroyOnLoad go, the level becomes the
        /// loaded one and the root objects of its scene, from a loaded scene bundle, wake in it.
        /// There are no scene files, so a level of no loaded bundle brings nothing.
        /// </summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject go in PlayerLoop.GameObjects())
            {
                if (go.transform.parent == null && !go.m_DontDestroyOnLoad)
                    go.DestroyNow();
            }
            loadedLevelName = name;
            foreach (Object root in AssetBundle.SceneObjects(name) ?? new Object[0])
            {
                GameObject go = root as GameObject;
                if (go != null)
                    go.Clone().name = go.name;
            }
        }

        /// <summary>Loads the level the next frame; the operation is done then.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            return new AsyncOperation(() => LoadLevel(name));
        }

        /// <summary>There is no renderer, so the shot is an empty file at the path.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, new byte[0]);
        }
    }

    /// <summary>An operation that is carried out, and done, at the first check after its frame.</summary>
    public class AsyncOperation : YieldInstruction
    {
        private Action m_Work;
        private readonly int m_Frame = Time.frameCount;

        internal AsyncOperation(Action work)
        {
            m_Work = work;
        }

        public bool isDone
        {
            get
            {
                if (m_Work != null && Time.frameCount > m_Frame)
                {
                    Action work = m_Work;
                    m_Work = null;
                    work();
                }
                return m_Work == null;
            }
        }

        public float progress
        {
            get { return isDone ? 1.0f : 0.0f; }
        }
    }
}
