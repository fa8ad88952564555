/*
 * Starts the app through StarterScene with local or remote bundles, then drives PlayerLoop frames
 * until a condition holds and checks what happened. The evidence is the screen lines collected by
 * ScreenPrinter, files under the persistent folder, the asset strategy's loaded set and the
 * requests logged by a local HttpListener server. Each scenario calls Start first, because Start
 * wipes the persistent folder and loads the starter scene. It then calls Run(until), which creates
 * the printer before the first frame so every line from startup is kept, and then Run(printer,
 * ...) for each later wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CoreSystem.App;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Components;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The asset jobs from the start, on the sample data in data/: the app's files in
    /// data/StreamingAssets and the asset server's in data/server, served on 127.0.0.1.
    /// </summary>
    public class AssetTests
    {
        [Fact]
        public void LocalBundlesLoadTheBasisAndPreloadChainsThenTheAppStarts()
        {
            Isolated.Run(StartFromLocalBundles);
        }

        private static void StartFromLocalBundles()
        {
            // Local bundles need no asset server, so the URL is empty.
            Start(AssetLoaderType.BundleLocal, string.Empty);
            ScreenPrinter printer = Run(ScreenPrinter.IsAppInitialized);

            List<string> lines = printer.lines;
            int blank = lines.FindIndex(l => l.EndsWith("Loaded assets/textures/blank.png: source blank"));
            int material = lines.FindIndex(l => l.EndsWith("Loaded assets/materials/crate.mat: source crate"));
            int crate = lines.FindIndex(l => l.EndsWith("Loaded assets/prefabs/crate.prefab: source Crate"));
            int progress = lines.FindIndex(l => l.EndsWith("LoadingPanel/ProgressNumber: 51 %"));
            int spark = lines.FindIndex(l => l.EndsWith("Loaded assets/prefabs/spark.prefab: source Spark"));
            // FindIndex gives -1 for a missing line, so requiring blank >= 0 together with the
            // strict chain means all five lines were found. The texture must print before the
            // material, and the material before the crate prefab that uses them. The 51 % progress
            // line comes no earlier than the crate, and the spark after that.
            Assert.True(0 <= blank && blank < material && material < crate && crate <= progress && progress < spark);
            Assert.Contains(lines, l => l.EndsWith("LoadingPanel/NoteMessage: 游戏初始化中，请稍后......"));
            // The notes text loaded during startup must still be held by the strategy once the app
            // is up.
            Assert.True(AssetManager.loader.strategy.IsLoaded("assets/texts/notes.txt"));
        }

        [Fact]
        public void RemoteUpdateRetriesTheServerShowsTheLogDownloadsAndStartsOnTheNewFiles()
        {
            Isolated.Run(UpdateFromTheServer);
            // Runs after the first scenario but in its own isolation; it builds its own persistent
            // files from scratch.
            Isolated.Run(ResumeAnUpdate);
        }

        private static void UpdateFromTheServer()
        {
            // The port is free and nothing listens on it yet, so the app's first contact with the
            // server fails and the retry box appears.
            int port = FreePort();
            StarterScene scene = Start(AssetLoaderType.BundleRemote, "http://127.0.0.1:" + port);
            ScreenPrinter printer = Run(() => scene.shownButton == "OnMsgBoxRetry");
            Assert.Contains(printer.lines, l => l.EndsWith("MsgBox/Message: 连接服务器失败，请检查网络后重试。"));

            // The server maps each URL path onto a file under data/server.
            using (new FileServer(Path.Combine(DataFolder(), "server"), port))
            {
                // Presses retry now that the server is up; the next stop is the update log box
                // with its OK button.
                scene.Press();
                Run(printer, () => scene.shownButton == "OnLogBoxOk");
                // Accepting the log box starts the download, and the frames run until the app
                // reports it is initialized.
                scene.Press();
                Run(printer, ScreenPrinter.IsAppInitialized);
            }

            List<string> lines = printer.lines;
            Assert.Contains(lines, l => l.EndsWith("LogBox/Message: Crates now come with lids.\nNew notes.\n"));
            Assert.Contains(lines, l => l.EndsWith("LogBox/LastVersion: 1.2.0.0"));
            Assert.Contains(lines, l => l.EndsWith("LogBox/NewVersion: 2.0.0.0"));
            Assert.Contains(lines, l => l.EndsWith("LogBox/TotalSize: 448 B"));
            Assert.Contains(lines, l => l.EndsWith("LogBox/NetType: [00ff00]WIFI[-]"));
            Assert.Contains(lines, l => l.EndsWith("LoadingPanel/NoteMessage: 正在更新游戏，请稍后......"));
            // After the update, version.txt holds the server's version and the temporary download
            // folder is gone.
            Assert.Equal("2.0.0.0", File.ReadAllText(PathHelper.LocalPath("version.txt")));
            Assert.False(Directory.Exists(PathHelper.LocalPath("temporary")));
            GameObject crate = LoadOne("assets/prefabs/crate.prefab", printer);
            Assert.NotNull(crate.transform.Find("Lid"));
        }

        /// <summary>
        /// An update of a local 1.3.0.0 stopped with 2.0.0.0's crate already in temporary/: the
        /// crate is moved into place and only the notes are downloaded.
        /// </summary>
        private static void ResumeAnUpdate()
        {
            int port = FreePort();
            StarterScene scene = Start(AssetLoaderType.BundleRemote, "http://127.0.0.1:" + port);
            string app = Path.Combine(DataFolder(), "StreamingAssets");
            string latest = Path.Combine(DataFolder(), "server/latest");
            foreach (string file in new string[] { "database.bundle", "assets/prefabs/crate.bundle", "assets/texts/notes.bundle" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(PathHelper.LocalPath(file)));
                File.Copy(Path.Combine(app, file), PathHelper.LocalPath(file));
            }
            File.WriteAllText(PathHelper.LocalPath("version.txt"), "1.3.0.0");
            Directory.CreateDirectory(PathHelper.LocalPath("temporary/assets/prefabs"));
            File.Copy(Path.Combine(latest, "assets/prefabs/crate.bundle"), PathHelper.LocalPath("temporary/assets/prefabs/crate.bundle"));

            // The server is declared outside the using so its request log can be read after
            // Dispose has joined the serving thread.
            FileServer server;
            using (server = new FileServer(Path.Combine(DataFolder(), "server"), port))
            {
                // The server is up from the first frame, so no retry box is expected before the
                // log box.
                ScreenPrinter printer = Run(() => scene.shownButton == "OnLogBoxOk");
                scene.Press();
                Run(printer, ScreenPrinter.IsAppInitialized);
            }

            // The crate was taken from temporary/ rather than fetched, while the notes still had
            // to be downloaded.
            Assert.DoesNotContain("/latest/assets/prefabs/crate.bundle", server.requests);
            Assert.Contains("/latest/assets/texts/notes.bundle", server.requests);
            // Matching MD5s show the file moved into place is the server's latest crate.
            Assert.Equal(CoreUtility.MD5HashFromFile(Path.Combine(latest, "assets/prefabs/crate.bundle")),
                CoreUtility.MD5HashFromFile(PathHelper.LocalPath("assets/prefabs/crate.bundle")));
        }

        [Fact]
        public void ALocalBundleWhoseMd5DoesNotMatchIsDownloadedAgainAndNoOther()
        {
            Isolated.Run(RepairALocalBundle);
        }

        private static void RepairALocalBundle()
        {
            int port = FreePort();
            StarterScene scene = Start(AssetLoaderType.BundleRemote, "http://127.0.0.1:" + port);
            string latest = Path.Combine(DataFolder(), "server/latest");
            foreach (string file in new string[] { "version.txt", "database.bundle", "assets/prefabs/crate.bundle", "assets/texts/notes.bundle" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(PathHelper.LocalPath(file)));
                File.Copy(Path.Combine(latest, file), PathHelper.LocalPath(file));
            }
            // Overwriting the copied crate with two bytes breaks its MD5 against the server's
            // list, while version.txt already says 2.0.0.0.
            File.WriteAllText(PathHelper.LocalPath("assets/prefabs/crate.bundle"), "{}");

            FileServer server;
            ScreenPrinter printer;
            using (server = new FileServer(Path.Combine(DataFolder(), "server"), port))
            {
                printer = Run(() => scene.shownButton == "OnLogBoxOk");
                scene.Press();
                Run(printer, ScreenPrinter.IsAppInitialized);
            }

            Assert.Contains(printer.lines, l => l.EndsWith("LogBox/LastVersion: 2.0.0.0"));
            Assert.Contains(printer.lines, l => l.EndsWith("LogBox/TotalSize: 317 B"));
            // The exact request sequence proves only the broken bundle was fetched; the database
            // and notes, whose hashes still match, are not requested.
            Assert.Equal(new string[] { "/config.txt", "/latest/version.txt", "/latest/assets/prefabs/crate.bundle" }, server.requests.ToArray());
            Assert.Equal(CoreUtility.MD5HashFromFile(Path.Combine(latest, "assets/prefabs/crate.bundle")),
                CoreUtility.MD5HashFromFile(PathHelper.LocalPath("assets/prefabs/crate.bundle")));
        }

        [Fact]
        public void VersionsCompareSegmentBySegmentAndANonZeroLastSegmentAsksForANewPackage()
        {
            // Segments compare as numbers, so 1.10 beats 1.9.3 even though "10" sorts before "9"
            // as text.
            Assert.True(StringHelper.GetVersionNumber("2.0.0.0") > StringHelper.GetVersionNumber("1.2.0.0"));
            Assert.True(StringHelper.GetVersionNumber("1.10.0.0") > StringHelper.GetVersionNumber("1.9.3.0"));
            Assert.True(StringHelper.GetVersionNumber("1.2.0.1") > StringHelper.GetVersionNumber("1.2.0.0"));
            // A non-zero fourth segment is what marks a version that needs a new package.
            Assert.True(StringHelper.IsNeedRedownload("2.0.0.1"));
            Assert.False(StringHelper.IsNeedRedownload("2.0.0.0"));
        }

        [Fact]
        public void LoadedObjectsAreClonesOfCachedAssetsThatUnloadOnceUnused()
        {
            Isolated.Run(LoadAndUnloadObjects);
        }

        private static void LoadAndUnloadObjects()
        {
            Start(AssetLoaderType.BundleLocal, string.Empty);
            ScreenPrinter printer = Run(ScreenPrinter.IsAppInitialized);
            AssetStrategy strategy = AssetManager.loader.strategy;

            GameObject spark = LoadOne("assets/prefabs/spark.prefab", printer);
            // The spark's life time is expected in [1.0, 1.5] s, and its serialized component is
            // gone after loading.
            Assert.InRange(spark.GetComponent<LifeComponent>().lifeTime, 1.0f, 1.5f);
            Assert.Null(spark.GetComponent<SerializedComponent>());
            // The 11 s of holding outlasts the spark's life time, so the spark must be destroyed
            // by then. The crate stays loaded after its clones are destroyed, until a collection
            // runs.
            HoldCratesFor(11.0f, printer);
            Assert.True(spark == null);
            Assert.True(strategy.IsLoaded("assets/prefabs/crate.prefab"));

            GC.Collect();
            // Once collected, the crate unloads and takes its material and texture with it. The
            // notes stay loaded.
            Run(printer, () => !strategy.IsLoaded("assets/prefabs/crate.prefab"));
            Assert.False(strategy.IsLoaded("assets/materials/crate.mat"));
            Assert.False(strategy.IsLoaded("assets/textures/blank.png"));
            Assert.True(strategy.IsLoaded("assets/texts/notes.txt"));
        }

        /// <summary>Loads two crates, then one more from the cache, and keeps them for a time.</summary>
        private static void HoldCratesFor(float seconds, ScreenPrinter printer)
        {
            AssetEventArgs crates = null;
            AssetEventArgs again = null;
            AssetEventArgs notes = null;
            // Asks for two clones in one request; the returned id must match the handleId reported
            // to the callback.
            int first = AssetManager.LoadObject("assets/prefabs/crate.prefab", 2, null, args => crates = args);
            AssetManager.LoadSource("assets/texts/notes.txt", null, args => notes = args);
            Run(printer, () => crates != null && notes != null);
            // The second request comes after the first finished, so its source is expected to be
            // the same cached asset.
            int second = AssetManager.LoadObject("assets/prefabs/crate.prefab", 1, null, args => again = args);
            Run(printer, () => again != null);

            Assert.Equal(first, crates.handleId);
            Assert.Equal(second, again.handleId);
            Assert.NotSame(crates.results[0], crates.results[1]);
            Assert.Same(crates.source, again.source);
            Assert.True(CoreUtility.IsAsset((GameObject)crates.source));
            // The source is an asset but each result is a clone, carrying the prefab's layer 8 and
            // its Body child.
            Assert.False(CoreUtility.IsAsset(again.result as GameObject));
            Assert.Equal(8, ((GameObject)again.result).layer);
            Assert.NotNull(((GameObject)again.result).transform.Find("Body"));
            Assert.Equal("Crates hold supplies.", ((TextAsset)notes.source).text);

            // Time.time advances 0.1 s per frame, so this waits about seconds / 0.1 frames.
            float until = Time.time + seconds;
            Run(printer, () => Time.time > until);
            foreach (UnityEngine.Object crate in new UnityEngine.Object[] { crates.results[0], crates.results[1], again.result })
                UnityEngine.Object.Destroy(crate);
            // One more frame lets the destroyed clones be processed before the caller checks them.
            PlayerLoop.RunFrame(0.1f);
        }

        [Fact]
        public void ALoadedSceneFillsItsPlaceholdersInABatchAndLocksTheFrameRate()
        {
            Isolated.Run(LoadAScene);
        }

        private static void LoadAScene()
        {
            StarterScene scene = Start(AssetLoaderType.BundleLocal, string.Empty);
            // With one load at a time, the scene's loading is expected to report two steps, 0.5
            // and then 1.0.
            scene.starter.loadConcurrentCount = 1;
            ScreenPrinter printer = Run(ScreenPrinter.IsAppInitialized);
            List<float> progress = new List<float>();
            AssetManager.SceneLoadingEvent += (name, percentage) => progress.Add(percentage);
            bool loaded = false;
            AssetManager.SceneLoadedEvent += name => loaded = true;
            AssetManager.LoadScene("arena");
            Run(printer, () => loaded);
            // An extra frame after the loaded event lets the placeholders be swapped for their
            // objects.
            PlayerLoop.RunFrame(0.1f);

            Assert.Equal(new float[] { 0.5f, 1.0f }, progress.ToArray());
            GameObject crate = GameObject.Find("Crate(Clone)");
            Assert.Null(crate.transform.parent);
            Assert.Equal("(2.0, 0.0, 3.0)", crate.transform.position.ToString());
            // 0.7 is sin 45° and cos 45° rounded to one decimal, the quaternion of a 90 degree
            // turn about y.
            Assert.Equal("(0.0, 0.7, 0.0, 0.7)", crate.transform.rotation.ToString());
            // The placeholder is removed once filled, and the starter's own object gives way while
            // AppStarter remains.
            Assert.Null(GameObject.Find("CrateSpot"));
            Assert.Null(GameObject.Find("StaterMain"));
            Assert.NotNull(GameObject.Find("AppStarter"));
            Assert.Equal("arena", Application.loadedLevelName);

            float start = 0.0f;
            for (int i = 0; i < 30; ++i)
            {
                // The first 20 frames fill the component's record of frame times.
                if (i == 20)
                    start = Time.realtimeSinceStartup;
                PlayerLoop.RunFrame(0.1f);
            }
            // The last 10 frames must take at least 0.4 s of real time, on average 0.04 s each,
            // which is at most 25 frames per second.
            Assert.True(Time.realtimeSinceStartup - start >= 10 * 0.04f);
        }

        private static StarterScene Start(AssetLoaderType loader, string serverUrl)
        {
            Application.dataPath = DataFolder();
            // The persistent folder sits under the test binaries and is deleted before the scene
            // loads, so no scenario sees files downloaded by another.
            Application.persistentDataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Persistent");
            if (Directory.Exists(Application.persistentDataPath))
                Directory.Delete(Application.persistentDataPath, true);
            StarterScene.Settings settings = new StarterScene.Settings();
            settings.assetLoader = loader;
            settings.assetServerURL = serverUrl;
            return StarterScene.Load(settings);
        }

        private static ScreenPrinter Run(Func<bool> until)
        {
            ScreenPrinter printer = new ScreenPrinter();
            // Watch is called before the first frame so lines printed during startup are caught.
            printer.Watch();
            Run(printer, until);
            return printer;
        }

        /// <summary>Runs frames of 0.1 s, with a pause for the file and network reads, until told.</summary>
        private static void Run(ScreenPrinter printer, Func<bool> until)
        {
            for (int frame = 0; !until(); ++frame)
            {
                // 1000 frames is 100 s of game time. On timeout the message carries every screen
                // line seen so far.
                Assert.True(frame < 1000, "Timed out; the screen showed:\n" + string.Join("\n", printer.lines.ToArray()));
                // The short real-time pause gives the background file and network reads time to
                // finish between frames.
                Thread.Sleep(10);
                PlayerLoop.RunFrame(0.1f);
                printer.Print();
            }
        }

        private static GameObject LoadOne(string path, ScreenPrinter printer)
        {
            GameObject result = null;
            AssetManager.LoadObject(path, 1, null, args => result = (GameObject)args.result);
            Run(printer, () => result != null);
            return result;
        }

        private static string DataFolder()
        {
            // Walks up from the binaries folder until one holds data/StreamingAssets. TrimEnd lets
            // GetDirectoryName step to the parent, as "/a/b/bin/" becomes "/a/b/bin" and then
            // "/a/b".
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "data/StreamingAssets")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return Path.Combine(folder, "data");
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port. The listener is stopped right away so the
            // server or the app can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The asset server's stand-in: serves a folder's files on 127.0.0.1 until disposed.</summary>
        private sealed class FileServer : IDisposable
        {
            /// <summary>
            /// Filled on the serving thread under a lock, and read by the test only after Dispose
            /// has joined that thread.
            /// </summary>
            public readonly List<string> requests = new List<string>();
            private readonly HttpListener m_Listener = new HttpListener();
            private readonly Thread m_Thread;

            public FileServer(string folder, int port)
            {
                m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                m_Listener.Start();
                m_Thread = new Thread(() => Serve(folder));
                m_Thread.Start();
            }

            private void Serve(string folder)
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives. Stopping the listener makes
                        // it throw, and the catches below turn that into the thread's exit.
                        HttpListenerContext context = m_Listener.GetContext();
                        string path = context.Request.Url.AbsolutePath;
                        lock (requests)
                            requests.Add(path);
                        string file = Path.Combine(folder, path.TrimStart('/'));
                        // A path with no file gets a 404 with an empty body, which is how the
                        // app's missing files show up.
                        byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                        context.Response.StatusCode = File.Exists(file) ? 200 : 404;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }

            public void Dispose()
            {
                // Stopping first unblocks GetContext; Join then waits until no more requests can
                // be recorded.
                m_Listener.Stop();
                m_Thread.Join();
            }
        }
    }
}
