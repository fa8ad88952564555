/*
 * Drives the whole game in local mode on the shipped data folder, frame by frame through
 * PlayerLoop.RunFrame. StartInTown and RunUntil are shared with the UI and event tests.
 * StartInTown loads the Starter scene with World as its app class and waits for the town's
 * SafeScene to reach its GAME stage; RunUntil runs 0.1 s frames until a condition holds or a frame
 * budget runs out. The tests check the town's servants and NPCs, a mission's stages and return,
 * NPC respawn, a servant's combo and power store, and switch and summon cooldowns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameCommon;
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using GameObj.Interfaces;
using GameWorld;
using GameWorld.Scene;
using Host;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game from its start in local mode: the town, a mission and back, and the rules they
    /// rest on, on the shipped data.
    /// </summary>
    public class WorldTests
    {
        /// <summary>Starts the Starter scene with the game's app on data/, in local mode, up to the town.</summary>
        internal static void StartInTown()
        {
            // Application.dataPath is set before loading, so the start reads the data folder found
            // below.
            Application.dataPath = DataFolder();
            LocalPlayerCfgHelper.Instance.localMode = true;
            StarterScene.Settings settings = new StarterScene.Settings();
            settings.appClass = "GameWorld.World";
            StarterScene.Load(settings);
            // Checks World.Instance for null first, so the condition can run before the app
            // exists; the budget is 400 frames, 40 s of game time.
            RunUntil(() => World.Instance != null && World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 400);
        }

        internal static void RunUntil(Func<bool> until, int frames)
        {
            // The condition is checked before each frame, so one already true runs no frame. With
            // frames = 100, at most 100 frames run, and the 101st failed check throws with the
            // count.
            for (int frame = 0; !until(); ++frame)
            {
                if (frame >= frames)
                    throw new Exception("timed out after " + frames + " frames");
                PlayerLoop.RunFrame(0.1f);
            }
        }

        internal static string DataFolder()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Same climb as UiTests.DataFolder, but it looks for data/StreamingAssets.
            while (!Directory.Exists(Path.Combine(folder, "data/StreamingAssets")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return Path.Combine(folder, "data");
        }

        private static bool MissionOver(GameSceneBase scene)
        {
            // Reads FightScene's private missionOverFlag by reflection; the scene passed must be a
            // FightScene, or GetValue throws.
            return (bool)typeof(FightScene).GetField("missionOverFlag", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene);
        }

        [Fact]
        public void TheAppReachesTheTownWithTheFightingServant()
        {
            Isolated.Run(() =>
            {
                StartInTown();
                GameSceneBase town = World.Instance.GameScene;
                // 101 is the scene number StartInTown ends in.
                Assert.Equal(101, town.GetSceneNo());
                LocalPlayer player = World.Instance.RealLocalPlayer;
                Assert.Same(player, town.GetRealLocalPlayer());
                LocalServant servant = town.GetActivedServant();
                // The active servant has creature id 1 and is shown and ready; servant 2 exists
                // but is inactive.
                Assert.Equal(1L, servant.CreatureData.id_);
                Assert.True(servant.Active && servant.IsShow && servant.IsReady());
                Assert.False(town.GetServant(2).Active);
                Assert.NotNull(town.GetServant(3));
                // GetNpcs takes an NPC config id and returns a list; the town holds one NPC of
                // 1004.
                Assert.Equal(1, town.GetNpcs(1004).Count);
            });
        }

        [Fact]
        public void AMissionRunsFromItsSpawnsToItsEndAndLeavesForTheTown()
        {
            Isolated.Run(() =>
            {
                StartInTown();
                World.Instance.ChangeScene(201);
                // GetNpcs returns null, not an empty list, while no NPC of that id is present, so
                // this waits for the first 1001 spawn.
                RunUntil(() => World.Instance.GameScene is MissionScene && World.Instance.GameScene.GetNpcs(1001) != null, 100);
                MissionScene mission = (MissionScene)World.Instance.GameScene;
                Assert.Equal(2, mission.GetNpcs(1001).Count);
                Assert.Null(mission.GetNpcs(1002));

                // Stage 1 holds two of 1001; when 1002 appears the stage is 2 and every 1001 is
                // gone.
                Assert.Equal(1, mission.CurrentStage.stage_no_);
                RunUntil(() => mission.GetNpcs(1002) != null, 300);
                Assert.Equal(2, mission.CurrentStage.stage_no_);
                Assert.Null(mission.GetNpcs(1001));
                Npc boss = mission.GetNpcs(1002)[0];
                // Up to 600 frames for the mission-over flag; the boss is still the same object
                // and the servant alive.
                RunUntil(() => MissionOver(mission), 600);
                Assert.Same(boss, mission.GetNpcs(1002)[0]);
                Assert.True(mission.GetActivedServant().IsAlive());

                // Back in town the LocalPlayer is the same object, and the Player object holds
                // three children named Servant_. The HUD changes from UnsafeHUDWindow to
                // SafeHUDWindow.
                mission.ReturnTown();
                RunUntil(() => World.Instance.GameScene is SafeScene && World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 100);
                Assert.Same(mission.GetRealLocalPlayer(), World.Instance.GameScene.GetRealLocalPlayer());
                int servants = 0;
                foreach (Transform body in GameObject.Find("Player").transform)
                    servants += body.name.StartsWith("Servant_") ? 1 : 0;
                Assert.Equal(3, servants);
                Assert.False(UIManager.Window<UnsafeHUDWindow>().IsShow());
                Assert.True(UIManager.Window<SafeHUDWindow>().IsShow());
            });
        }

        [Fact]
        public void ANormalNpcIsRemovedAfterDeathAndAnEliteOneComesBack()
        {
            Isolated.Run(() =>
            {
                StartInTown();
                World.Instance.ChangeScene(201);
                RunUntil(() => World.Instance.GameScene.SceneStage == SceneStageTypes.GAME, 100);
                GameSceneBase mission = World.Instance.GameScene;
                // AI is paused and batch 1 is spawned directly, without waiting for the stage.
                mission.PauseAi(true);
                mission.CreateNpcByBatch(1);
                RunUntil(() => mission.GetNpcs(1002) != null, 20);
                Npc bandit = mission.GetNpcs(1001)[0];
                Npc boss = mission.GetNpcs(1002)[0];

                // Both die with the same respawn arguments, yet only the boss, 1002, comes back,
                // at full HP and under its id. The bandit leaves the scene and stays dead.
                bandit.DoDie(null, -1, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_FULL);
                boss.DoDie(null, -1, RespawnTypes.RESPAWN_CURR_POS, RespawnRecoveryTypes.RESPAWN_FULL);
                Assert.True(boss.IsDead && bandit.IsDead);
                // Up to 50 frames, 5 s, for the respawn.
                RunUntil(() => boss.IsAlive(), 50);
                Assert.Equal(boss.CreatureData.max_hp_, boss.CreatureData.hp_);
                Assert.Same(boss, mission.GetNpc(boss.CreatureData.id_));
                Assert.Null(mission.GetNpc(bandit.CreatureData.id_));
                Assert.True(bandit.IsDead);
            });
        }

        [Fact]
        public void AServantChainsItsComboAndReleasesAPowerStoreByItsLevel()
        {
            Isolated.Run(() =>
            {
                StartInTown();
                LocalServant servant = World.Instance.GameScene.GetActivedServant();
                Assert.Equal(ErrorNoDefs.SC_OK, servant.PlaySkill(SkillOpTypes.CLICK, servant.Pos + Vector3.forward));
                Assert.Equal(1001, servant.PlayingSkillID);
                // A second click while 1001 plays queues 1002 as the waiting skill, which starts
                // within 10 frames.
                Assert.Equal(ErrorNoDefs.SC_OK, servant.PlaySkill(SkillOpTypes.CLICK, servant.Pos + Vector3.forward));
                Assert.Equal(1002, servant.skillComponent.WaitingSkillID);
                RunUntil(() => servant.PlayingSkillID == 1002, 10);
                // The ultimate is not learned, so it fails with SC_GOBJ_SKILL_NOT_LEARN.
                Assert.Equal(ErrorNoDefs.SC_GOBJ_SKILL_NOT_LEARN, servant.PlaySkill(SkillOpTypes.ULT_SKILL, servant.Pos));
                RunUntil(() => servant.PlayingSkillID == 0, 20);

                // TRAIL starts 1010 and charges a power store; a second TRAIL once the level
                // reaches 2 releases 1012.
                Assert.Equal(ErrorNoDefs.SC_OK, servant.PlaySkill(SkillOpTypes.TRAIL, servant.Pos));
                Assert.Equal(1010, servant.PlayingSkillID);
                RunUntil(() => servant.StorePowerLevel == 2, 10);
                Assert.Equal(ErrorNoDefs.SC_OK, servant.PlaySkill(SkillOpTypes.TRAIL, servant.Pos));
                Assert.Equal(1012, servant.PlayingSkillID);
            });
        }

        [Fact]
        public void TheSwitchAndTheSummonKeepTheirCooldownsAndUses()
        {
            Isolated.Run(() =>
            {
                StartInTown();
                GameSceneBase town = World.Instance.GameScene;
                LocalPlayer player = town.GetRealLocalPlayer();
                LocalServant first = town.GetActivedServant();
                // The switch makes servant 2 the player's current servant, and switching back at
                // once fails until CheckSwitchCD turns true.
                Assert.True(first.SwitchServant(2));
                Assert.Same(town.GetServant(2), player.CurrServant);
                Assert.False(((Servant)player.CurrServant).SwitchServant(1));
                RunUntil(() => player.CheckSwitchCD(), 40);

                Servant active = player.CurrServant;
                // The summon shows servant 3 playing its assist skill, and a second summon
                // straight away fails.
                Assert.True(active.SummonServant(3, 2f));
                Assert.True(town.GetServant(3).IsShow);
                Assert.Equal(town.GetServant(3).AssistSkillID, town.GetServant(3).PlayingSkillID);
                Assert.False(active.SummonServant(3, 2f));
                // The count reads 2 after the first summon and 1 after the second.
                Assert.Equal(2, player.GetSummonTimes(3));

                // The summon cooldown gets up to 110 frames, 11 s.
                RunUntil(() => player.CheckSummonCD(), 110);
                Assert.True(active.SummonServant(3, 2f));
                Assert.Equal(town.GetServant(3).AssistSkillID, town.GetServant(3).PlayingSkillID);
                Assert.Equal(1, player.GetSummonTimes(3));
            });
        }
    }
}
