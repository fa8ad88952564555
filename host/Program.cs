// The start: loads the Starter scene and runs the frame loop as the engine does, printing what the
// screen shows, until the app is up and the given number of frames more has run, or it quits.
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
            int framesAfterStart = args.Length > 0 ? int.Parse(args[0]) : 30;
            StarterScene.Settings settings = new StarterScene.Settings();

            StarterScene.Load(settings);
            ScreenPrinter printer = new ScreenPrinter();
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0.0;
            int remaining = framesAfterStart;
            while (!Application.isQuitting && remaining > 0)
            {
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
                if (ScreenPrinter.IsAppInitialized())
                    --remaining;
            }
            Console.WriteLine(Application.isQuitting ? "quit" : "done");
            return 0;
        }
    }
}
