/*
 * Exercises effect playback and pooling against prefab files written to disk. WriteResources lays
 * out a Resources folder before the app starts, and the hero prefab is loaded through
 * AssetManager. The hero's EffectComponent then plays sparks on a hang point and on the ground
 * while EffectPoolManager supplies pooled copies. RunUntil pumps frames until a condition holds,
 * and InPool recognizes an instance returned to the pool. The test then drives the hero's
 * PrefabEmitter with the loaded spark asset and finally clears the pools.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CoreSystem.Asset;
using EngineCommon.Components;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EffectTests
    {
        /// <summary>
        /// Gives the player a data folder whose Resources hold the given prefabs: pairs of a path
        /// and a game object's fields in the stand-in's asset format.
        /// </summary>
        internal static void WriteResources(params string[] pathsAndObjects)
        {
            // Each call starts from an empty folder, so prefabs from an earlier call can't be
            // found. The path must be set before the app starts.
            Application.dataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ResourceData");
            if (Directory.Exists(Application.dataPath))
                Directory.Delete(Application.dataPath, true);
            // Arguments come as path and fields pairs, so i steps by two.
            for (int i = 0; i < pathsAndObjects.Length; i += 2)
            {
                string file = Path.Combine(Application.dataPath, "Resources/" + pathsAndObjects[i] + ".prefab");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // The caller's text is spliced into single-quoted JSON as is, so it must be valid
                // members of the game object entry, for example 'name':'Spark'.
                File.WriteAllText(file, "{'assets':[{'type':'UnityEngine.GameObject'," + pathsAndObjects[i + 1] + "}]}");
            }
        }

        private static void RunUntil(Func<bool> done)
        {
            for (int frame = 0; !done(); ++frame)
            {
                // At most 100 frames of 0.1 s each.
                Assert.True(frame < 100, "Timed out");
                PlayerLoop.RunFrame(0.1f);
            }
        }

        private static bool InPool(Transform effect)
        {
            // A pooled instance is inactive, and its parent's parent is the pool root.
            return !effect.gameObject.activeSelf && effect.parent.parent == GameObject.Find("EffectPoolRoot").transform;
        }

        [Fact]
        public void PooledEffectsPlayOnTheActorsHangPointAndGroundAndGoBackWhenStopped()
        {
            Isolated.Run(Effects);
        }

        private static void Effects()
        {
            WriteResources(
                "effects/spark", "'name':'Spark','components':[{'type':'UnityEngine.SphereCollider'}],'children':[{'name':'Glow'}]",
                "actors/hero", "'name':'Hero','components':[{'type':'EngineCommon.Components.EffectComponent'}," +
                "{'type':'EngineCommon.Components.PrefabEmitter','m_Capacity':2,'m_Count':2,'m_Time':0.5,'m_RadiusMin':1,'m_RadiusMax':1,'m_ScenePath':'_Effects'}]," +
                "'children':[{'name':'Bip01','children':[{'name':'Head'}]}]");
            EngineCommonTests.StartApp();
            GameObject hero = null;
            AssetManager.LoadObject("actors/hero", 1, null, args => hero = (GameObject)args.result);
            RunUntil(() => hero != null);
            EffectComponent effects = hero.GetComponent<EffectComponent>();

            // The pool loads its two sparks; a spark played meanwhile is loaded on its own.
            EffectPoolManager pools = EffectPoolManager.Instance;
            // Add accepts a new path; AddFixed with the same path afterwards must be refused.
            Assert.True(pools.Add("effects/spark", new PoolEffectInfo(2)));
            pools.Build();
            Assert.False(pools.AddFixed("effects/spark", new PoolEffectInfo(3)));
            // Played while the pool is still building, this spark is loaded on its own. The later
            // checks show it is destroyed on stop rather than pooled.
            uint early = effects.Play("effects/spark", "Head");
            // Both the pool build and the early effect must finish before the pooled plays below.
            RunUntil(() => pools.isCompleted && effects.GetEffect(early) != null);

            uint onHead = effects.Play("effects/spark", "Head", new Vector3(0, 1, 0), Quaternion.identity, -1);
            uint ground = effects.Ground("effects/spark");
            Transform head = hero.transform.Find("Bip01/Head");
            // GetEffect returns a holder whose first child is the instance. The holder hangs on
            // the head, so the instance's parent's parent is the hang point.
            Transform spark = effects.GetEffect(onHead).GetChild(0);
            Transform groundSpark = effects.GetEffect(ground).GetChild(0);
            Assert.Same(head, effects.GetEffect(early).parent);
            Assert.Same(head, spark.parent.parent);
            // The position passed to Play is local to the hang point.
            Assert.Equal(new Vector3(0, 1, 0), spark.localPosition);
            Assert.NotNull(spark.Find("Glow"));
            // A ground effect's holder sits under an object named Grounds.
            Assert.Equal("Grounds", groundSpark.parent.parent.parent.name);
            Assert.True(spark.gameObject.activeSelf && groundSpark.gameObject.activeSelf);

            // The instance is taken before stopping, because the effect is no longer found by id
            // afterwards.
            Transform earlySpark = effects.GetEffect(early).GetChild(0);
            Assert.True(effects.Stop(early) && effects.Stop(onHead));
            effects.StopAll();
            // One frame is run so that the stops and StopAll, which also ends the ground effect,
            // take effect.
            PlayerLoop.RunFrame(0.1f);
            // Unity's == compares true to null for a destroyed object, so this shows the
            // separately loaded spark was destroyed, while the pooled ones are back in the pool.
            Assert.True(earlySpark == null);
            Assert.True(InPool(spark) && InPool(groundSpark));
            Assert.Null(effects.GetEffect(onHead));
            Assert.Null(effects.GetEffect(ground));

            // The actor's emitter throws copies of the loaded spark.
            GameObject asset = null;
            // Here args.source is kept, which this test treats as the prefab asset itself, not a
            // played copy.
            AssetManager.LoadObject("effects/spark", 0, null, args => asset = (GameObject)args.source);
            RunUntil(() => asset != null);
            PrefabEmitter emitter = hero.GetComponent<PrefabEmitter>();
            emitter.Prefab = asset;
            // Init runs after Prefab is set; the hero's emitter is configured with capacity and
            // count 2, matching the two emits expected.
            emitter.Init();
            List<GameObject> emitted = new List<GameObject>();
            emitter.OnEmit += go => emitted.Add(go);
            emitter.Emit();
            // Ten frames, one second of game time, are pumped before the emitted copies are
            // counted.
            for (int frame = 0; frame < 10; ++frame)
                PlayerLoop.RunFrame(0.1f);
            Assert.Equal(2, emitted.Count);
            Assert.All(emitted, go => Assert.NotNull(go.transform.Find("Glow")));
            // Emitting must not add a PrefabParticle to the prefab asset itself.
            Assert.Null(asset.GetComponent<PrefabParticle>());

            // Clearing the pools leaves no spark of theirs behind, and the prefab asset stays.
            pools.Clear();
            PlayerLoop.RunFrame(0.1f);
            Assert.True(asset != null);
            // A Spark object without PrefabParticle would be a pooled or played instance left
            // behind; emitted copies carry PrefabParticle and are skipped.
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
                Assert.False(go.name.StartsWith("Spark") && go.GetComponent<PrefabParticle>() == null, go.name);
        }
    }
}
