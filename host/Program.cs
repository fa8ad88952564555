// The start: loads the Starter scene and runs the frame loop as the engine does, printing what the
// screen shows, until the app is up and the given number of frames more has run, or it quits.
// Options set what the device and the scene would: --loader Resource|BundleLocal|BundleRemote,
// --server URL (AppStarter.assetServerURL), --data DIR (Application.dataPath, whose StreamingAssets
// holds the app's files), --local DIR (Application.persistentDataPath); --android runs as the
// Android player with the channel SDK's stand-in (--channel NAME and --package NAME are what its
// init reports). --press has the player press the first button of a box shown for a second.
// --load PATH and --scene NAME make the calls the game's code makes once the app is up:
// AssetManager.LoadObject and AssetManager.LoadScene. --quit presses Escape (Android's back key)
// once the frames have run. The app is the game's, GameWorld.World (--app CLASS names another):
// --local-mode runs it without a server
// (LocalPlayerCfgHelper.localMode), else it logs in at --game-server IP:PORT with --account NAME
// and --password PW. --commands FILE (or - for standard input) runs screen commands once the app
// is up (ScreenCommands.cs); the host goes on until they are done.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CoreSystem.Asset;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public const float FrameTime = 1.0f / 30.0f;

        public static int Main(string[] args)
        {
            int framesAfterStart = 30;
            StarterScene.Settings settings = new StarterScene.Settings();
            settings.appClass = "GameWorld.World";
            bool press = false;
            bool quit = false;
            List<string> loads = new List<string>();
            string level = null;
            ScreenCommands commands = null;
            for (int i = 0; i < args.Length; ++i)
            {
                switch (args[i])
                {
                case "--loader": settings.assetLoader = (AssetLoaderType)Enum.Parse(typeof(AssetLoaderType), args[++i]); break;
                case "--server": settings.assetServerURL = args[++i]; break;
                case "--data": Application.dataPath = Path.GetFullPath(args[++i]); break;
                case "--local": Application.persistentDataPath = Path.GetFullPath(args[++i]); break;
                case "--press": press = true; break;
                case "--load": loads.Add(args[++i]); break;
                case "--scene": level = args[++i]; break;
                case "--android": Application.platform = RuntimePlatform.Android; break;
                case "--channel": AndroidSDKStandIn.channel = args[++i]; break;
                case "--package": AndroidSDKStandIn.packageName = args[++i]; break;
                case "--quit": quit = true; break;
                case "--app": settings.appClass = args[++i]; break;
                case "--local-mode": GameObj.Configs.LocalPlayerCfgHelper.Instance.localMode = true; break;
                case "--game-server":
                    string[] address = args[++i].Split(':');
                    GameWorld.World.ServerIP = address[0];
                    GameWorld.World.ServerPort = ushort.Parse(address[1]);
                    break;
                case "--account": GameWorld.World.AccountName = args[++i]; break;
                case "--password": GameWorld.World.Password = args[++i]; break;
                case "--commands": commands = ScreenCommands.Read(args[++i]); break;
                default: framesAfterStart = int.Parse(args[i]); break;
                }
            }

            StarterScene scene = StarterScene.Load(settings);
            ScreenPrinter printer = new ScreenPrinter();
            printer.Watch();
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0.0;
            float shownSince = -1.0f;
            int remaining = framesAfterStart;
            bool started = false;
            while (!Application.isQuitting)
            {
                if (remaining == 0 && (commands == null || commands.Done))
                {
                    if (!quit)
                        break;
                    Console.WriteLine("press Escape");
                    Input.SetKey(KeyCode.Escape, true);
                    quit = false;
                    remaining = framesAfterStart;
                }
                double now = clock.Elapsed.TotalSeconds;
                double wait = last + FrameTime - now;
                if (wait > 0.0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                    now = clock.Elapsed.TotalSeconds;
                }
                PlayerLoop.RunFrame((float)(now - last));
                last = now;
                printer.Print();
                if (ScreenPrinter.IsAppInitialized() && remaining > 0)
                {
                    --remaining;
                    if (!started)
                    {
                        started = true;
                        foreach (string path in loads)
                            AssetManager.LoadObject(path);
                        if (level != null)
                            AssetManager.LoadScene(level);
                    }
                }
                if (commands != null && started)
                {
                    commands.Step();
                    printer.Print();
                }
                if (!press || scene.shownButton == null)
                    shownSince = -1.0f;
                else if (shownSince < 0.0f)
                    shownSince = Time.time;
                else if (Time.time - shownSince >= 1.0f)
                {
                    Console.WriteLine("press " + scene.Press());
                    shownSince = -1.0f;
                }
            }
            Console.WriteLine(Application.isQuitting ? "quit" : "done");
            return 0;
        }
    }
}
