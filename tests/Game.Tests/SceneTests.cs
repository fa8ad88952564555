/*
 * Runs the arena scene (501) and an activity scene (301) from the local-mode town and checks their
 * rules. Each test calls WorldTests.StartInTown, changes scene and waits with WorldTests.RunUntil
 * until the new scene reaches its GAME stage before touching it. Servant and Opponent build the
 * offline arena's opponent data, which must be set and chosen on the player before the scene
 * change.
 */
using System.Collections.Generic;
using GameObj;
using GameObj.Interfaces;
using GameWorld;
using GameWorld.Activity;
using GameWorld.Scene;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena and activity scenes from the town, in local mode, and the rules they rest on.
    /// </summary>
    public class SceneTests
    {
        /// <summary>
        /// Builds a servant marked as fighting, at level 10; the caller's guid is the key the arena
        /// test later looks the servant up by.
        /// </summary>
        private static ServantItemData Servant(long guid, short classID)
        {
            ServantItemData servant = new ServantItemData();
            servant.guid_ = guid;
            servant.class_id_ = classID;
            servant.status_ = (sbyte)GameCommon.ServantStatus.SERVANT_FIGHTTING;
            servant.level_ = 10;
            return servant;
        }

        /// <summary>The offered opponent of the offline arena: a player with two servants.</summary>
        internal static OfflinePvpRankData Opponent()
        {
            // The id 30001 and rank 5 are the same pair the arena test passes to ChoseOne and
            // InitOfflinePvP.
            OfflinePvpRankData data = new OfflinePvpRankData();
            data.player_id_ = 30001;
            data.rank_ = 5;
            data.player_name_ = "对手";
            // The test expects the first servant added, 101, to be the one active first, with 102
            // waiting.
            data.servants_.fight_servants_.Add(Servant(101, 1101));
            data.servants_.fight_servants_.Add(Servant(102, 1102));
            return data;
        }

        [Fact]
        public void TheOfflineArenaOpponentFightsByAiAndADeadServantGivesWayToTheNext()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                LocalPlayer player = World.Instance.RealLocalPlayer;
                // The list must hold the opponent before ChoseOne picks it by id and rank, and
                // both come before the scene change.
                player.OfflinePvpComponent.SetPvPList(new List<OfflinePvpRankData> { Opponent() });
                player.OfflinePvpComponent.ChoseOne(30001, 5);
                World.Instance.ChangeScene(501);
                WorldTests.RunUntil(() => World.Instance.GameScene is OfflinePvPScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 50);
                OfflinePvPScene arena = (OfflinePvPScene)World.Instance.GameScene;
                // Before InitOfflinePvP, nothing with guid 101 is found through GetServant.
                Assert.Null(arena.GetServant(101));

                arena.InitOfflinePvP(30001, 5);
                WorldTests.RunUntil(() => arena.GetOtherServant(101) != null && arena.GetActivedServant() != null, 30);
                OtherServant first = arena.GetOtherServant(101);
                Assert.IsType<OfflineServant>(first);
                Assert.Equal(900, first.CreatureData.max_hp_);
                Assert.True(first.Active && first.IsShow);
                // Only one opponent servant is active at a time; 102 waits its turn.
                Assert.False(arena.GetOtherServant(102).Active);
                // The opponent's active servant counts as an enemy of the player's active servant,
                // but not of its own teammate 102.
                Assert.Equal(EnemyResult.IS_ENEMY, arena.IsEnemy(first, arena.GetActivedServant()));
                Assert.Equal(EnemyResult.NOT_ENEMY, arena.IsEnemy(first, arena.GetOtherServant(102)));

                // Waiting until a skill is playing shows the opponent acts by AI without input,
                // before it is killed.
                WorldTests.RunUntil(() => first.PlayingSkillID != 0, 100);
                first.Kill(arena.GetActivedServant().CreatureData);
                Assert.True(first.IsDead);
                // Once 101 is dead, 102 becomes active in its place.
                WorldTests.RunUntil(() => arena.GetOtherServant(102).Active, 30);
            });
        }

        [Fact]
        public void TheDefendActivityBringsTheWaveOfThePlayersDefendData()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                World.Instance.ChangeScene(301);
                WorldTests.RunUntil(() => World.Instance.GameScene is ActivityScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 50);
                ActivityScene scene = (ActivityScene)World.Instance.GameScene;
                // The activity type passed in decides the activity object, here an ActivityDefend.
                scene.InitActivity((short)ActivityType.DefendActivity);
                Assert.IsType<ActivityDefend>(scene.activity);
                // The wave appears as two NPCs under id 1001, and the first one is checked.
                WorldTests.RunUntil(() => scene.GetNpcs(1001) != null && scene.GetNpcs(1001).Count == 2, 30);
                Npc wave = scene.GetNpcs(1001)[0];
                Assert.Equal(1, wave.CreatureData.camp_);
                Assert.Equal(332, wave.CreatureData.max_hp_);

                // Ending the activity returns the player to the town, a SafeScene.
                scene.StartActivityOver(1);
                WorldTests.RunUntil(() => World.Instance.GameScene is SafeScene, 40);
            });
        }
    }
}
