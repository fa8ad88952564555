/*
 * Checks that raising LEAVE_ROOM through UiEventsDispatcher during a mission brings the game back
 * to the town. The test starts in town and changes to scene 201. It waits until that MissionScene
 * is in its GAME stage, raises the event, then waits for a SafeScene numbered 101.
 */
using GameObj.Interfaces;
using GameWorld;
using GameWorld.Scene;
using UserInterface.Events;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The UI's events (UserInterface's UPPER_CASE UiEventTypes) reach the game's handlers (UiEventsHandler),
    /// registered by World at its start.
    /// </summary>
    public class UiEventsTests
    {
        [Fact]
        public void LeaveRoomFromAMissionReturnsToTheTownInLocalMode()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                World.Instance.ChangeScene(201);
                WorldTests.RunUntil(() => World.Instance.GameScene is MissionScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 100);

                // The event carries no arguments, and the wait below gives the scene change up to
                // 100 frames of 0.1 s.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
                WorldTests.RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 100);
                Assert.Equal(101, World.Instance.GameScene.GetSceneNo());
            });
        }
    }
}
