using CoreSystem.App;
using EngineCommon.Components;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CameraTests
    {
        private static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", was " + actual);
        }

        [Fact]
        public void SceneCameraFollowsItsTargetSwitchesToFirstPersonAndBackAndTakesTheListener()
        {
            Isolated.Run(CamerasFollowAndSwitch);
        }

        private static void CamerasFollowAndSwitch()
        {
            EngineCommonTests.StartApp();
            AudioListener starterListener = GameObject.Find("AppStarter").GetComponent<AudioListener>();
            Assert.True(starterListener.enabled);

            // The scene camera as its prefab holds it: the third-person camera is the switcher's
            // default. It announces itself as it wakes, and the starter's listener gives way.
            GameObject cameraObject = GameObject.Find("Main Camera");
            cameraObject.SetActive(false);
            cameraObject.AddComponent<AudioListener>();
            ThirdPersonCamera tps = cameraObject.AddComponent<ThirdPersonCamera>();
            cameraObject.AddComponent<CameraSwitcher>().defaultCamera = tps;
            cameraObject.SetActive(true);
            Assert.False(starterListener.enabled);
            Transform view = cameraObject.transform;

            // The servant hands the scene camera its target; the camera stays 20 behind, 45 degrees up.
            GameObject hero = new GameObject("Hero");
            AppInstance.sceneCamera.GetComponent<ThirdPersonCamera>().LookAtTarget = hero.transform;
            for (int frame = 0; frame < 5; ++frame)
            {
                hero.transform.position += new Vector3(0, 0, 0.5f);
                PlayerLoop.RunFrame(0.1f);
                Near(hero.transform.position + new Vector3(0, 14.1421f, -14.1421f), view.position);
            }

            // Heading with the hero, the camera swings round behind it with an eased turn: the 60
            // degrees between the two views take 22.5 after 0.5 s of acceleration, all after 1.2 s.
            tps.DirectionProxy = hero.transform;
            hero.transform.rotation = Quaternion.Euler(0, 90, 0);
            Vector3 begin = view.forward;
            for (int frame = 0; frame < 5; ++frame)
                PlayerLoop.RunFrame(0.1f);
            Assert.Equal(22.5f, Vector3.Angle(begin, view.forward), 2);
            for (int frame = 0; frame < 7; ++frame)
                PlayerLoop.RunFrame(0.1f);
            Near(hero.transform.position + new Vector3(-14.1421f, 14.1421f, 0), view.position);

            // The chat's "Camera fps" command: the free camera takes over, stays as the hero moves on,
            // and W moves it ahead.
            FirstPersonCamera fps = CameraSwitcher.Switch<FirstPersonCamera>();
            Assert.False(tps.enabled);
            Assert.True(fps.enabled);
            PlayerLoop.RunFrame(0.1f);
            Vector3 before = view.position;
            Input.SetKey(KeyCode.W, true);
            PlayerLoop.RunFrame(0.1f);
            Input.SetKey(KeyCode.W, false);
            hero.transform.position += new Vector3(5, 0, 0);
            PlayerLoop.RunFrame(0.1f);
            Near(before + view.forward, view.position);

            // A swipe with the right button turns it: 20 pixels in a 0.05 s frame turn it 20 degrees.
            Vector3 heading = Vector3.Scale(view.forward, new Vector3(1, 0, 1));
            foreach (float x in new float[] { 100, 110, 130, 150 })
            {
                Input.SetMousePosition(new Vector3(x, 100, 0));
                Input.SetMouseButton(1, true);
                PlayerLoop.RunFrame(0.05f);
            }
            Input.SetMouseButton(1, false);
            PlayerLoop.RunFrame(0.05f);
            Assert.Equal(20.0f, Vector3.Angle(heading, Vector3.Scale(view.forward, new Vector3(1, 0, 1))), 2);

            // "Camera tps" brings the follow camera back behind the hero.
            Assert.Same(tps, CameraSwitcher.Switch<ThirdPersonCamera>());
            Assert.False(fps.enabled);
            PlayerLoop.RunFrame(0.1f);
            Near(hero.transform.position + new Vector3(-14.1421f, 14.1421f, 0), view.position);

            // Gone with its scene, the camera hands the listener back.
            Object.Destroy(cameraObject);
            PlayerLoop.RunFrame(0.1f);
            Assert.True(starterListener.enabled);
        }
    }
}
