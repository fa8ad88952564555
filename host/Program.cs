// The start: loads the Starter scene and runs the frame loop as the engine does, printing what the
// screen shows, until the app is up and the given number of frames more has run, or it quits.
//
//   Host [frames] [--android] [--channel NAME] [--package NAME] [--quit]
//
// --android runs as the Android player with the channel SDK's stand-in (channel and package are
// what its init reports); --quit presses Escape (Android's back key) once the frames have run.
using System;
using System.Diagnostics;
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
            bool quit = false;
            StarterScene.Settings settings = new StarterScene.Settings();
            for (int i = 0; i < args.Length; ++i)
            {
                switch (args[i])
                {
                    case "--android": Application.platform = RuntimePlatform.Android; break;
                    case "--channel": AndroidSDKStandIn.channel = args[++i]; break;
                    case "--package": AndroidSDKStandIn.packageName = args[++i]; break;
                    case "--quit": quit = true; break;
                    default: framesAfterStart = int.Parse(args[i]); break;
                }
            }

            StarterScene.Load(settings);
            ScreenPrinter printer = new ScreenPrinter();
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0.0;
            int remaining = framesAfterStart;
            while (!Application.isQuitting)
            {
                if (remaining == 0)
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
                    --remaining;
            }
            Console.WriteLine(Application.isQuitting ? "quit" : "done");
            return 0;
        }
    }
}
