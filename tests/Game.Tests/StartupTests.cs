/*
 * Starts the game from its starter scene, running frames of 0.1 seconds and printing the screen
 * after each until the app reports initialization or 100 frames pass. It then checks that the
 * splash faded from one image to the next and hid, the loading note appeared and the app instance
 * is an AppFramwork.
 */
using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Basis;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartupTests
    {
        [Fact]
        public void SplashFadesThenTheLoadingHudShowsAndTheAppStarts()
        {
            Isolated.Run(StartInResourceMode);
        }

        private static void StartInResourceMode()
        {
            StarterScene scene = StarterScene.Load(new StarterScene.Settings());
            ScreenPrinter printer = new ScreenPrinter();
            // The loop stops early once the app is initialized; the last assertion fails if 100
            // frames, ten seconds of game time, were not enough.
            for (int frame = 0; frame < 100 && !ScreenPrinter.IsAppInitialized(); ++frame)
            {
                PlayerLoop.RunFrame(0.1f);
                printer.Print();
            }

            List<string> lines = printer.lines;
            Assert.Contains(lines, l => l.EndsWith("SplashPanel/SplashSurface: Splash1 fade 0.0"));
            Assert.Contains(lines, l => l.EndsWith("SplashPanel/SplashSurface: Splash1 -> Splash2 fade 0.5"));
            Assert.Contains(lines, l => l.EndsWith("SplashPanel/SplashSurface: (hidden)"));
            Assert.Contains(lines, l => l.EndsWith("LoadingPanel/NoteMessage: 正在准备资源，请稍后......"));
            Assert.IsType<AppFramwork>(AppInstance.app);
            Assert.True(ScreenPrinter.IsAppInitialized());
        }
    }
}
