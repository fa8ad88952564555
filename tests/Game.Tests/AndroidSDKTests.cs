using CoreSystem.App;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AndroidSDKTests
    {
        [Fact]
        public void SdkInitStartsTheAppAndQuitGoesThroughTheSdk()
        {
            Isolated.Run(StartOnAndroid);
        }

        [Fact]
        public void PayAnswersUnpaid()
        {
            Isolated.Run(PayOnAndroid);
        }

        private static StarterScene LoadOnAndroid()
        {
            Application.platform = RuntimePlatform.Android;
            AndroidSDKStandIn.channel = "store";
            AndroidSDKStandIn.packageName = "game.package";
            StarterScene scene = StarterScene.Load(new StarterScene.Settings());
            PlayerLoop.RunFrame(0.1f);
            return scene;
        }

        private static void StartOnAndroid()
        {
            StarterScene scene = LoadOnAndroid();
            Assert.Same(scene.sdkProxy, AppInstance.sdkProxy);
            Assert.Equal(string.Empty, AppInstance.sdkProxy.GetChannel());

            // Waits at most 100 frames of 0.1 s for initialization, then the assertion below fails
            // rather than looping forever.
            for (int frame = 0; frame < 100 && !ScreenPrinter.IsAppInitialized(); ++frame)
                PlayerLoop.RunFrame(0.1f);
            Assert.True(ScreenPrinter.IsAppInitialized());
            Assert.Equal("store", AppInstance.sdkProxy.GetChannel());
            Assert.Equal("game.package", AppInstance.sdkProxy.GetPackage());

            Input.SetKey(KeyCode.Escape, true);
            PlayerLoop.RunFrame(0.1f);
            // Escape takes effect only on the second frame: after the first the app is not yet
            // quitting.
            Assert.False(Application.isQuitting);
            PlayerLoop.RunFrame(0.1f);
            Assert.True(Application.isQuitting);
            Assert.True(AppInstance.shuttingdown);
        }

        private static void PayOnAndroid()
        {
            LoadOnAndroid();
            PlayerLoop.RunFrame(0.1f);
            // Starts at -1 so the assertion can tell a callback that never ran from one that
            // answered 1.
            int code = -1;
            AppInstance.sdkProxy.Pay("1001", "player", 600, 10, (retCode, retMsg) => code = retCode);
            PlayerLoop.RunFrame(0.1f);
            Assert.Equal(1, code);
        }
    }
}
