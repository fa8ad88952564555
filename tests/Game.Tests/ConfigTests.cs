/*
 * Checks that the config tables load as the game loads them. LoadAll points Application.dataPath
 * at the repository's data folder and starts the app. It then pumps frames until BinCfgManager
 * reports that every table is loaded, and collects console output in a StringWriter. The first
 * test compares each loader's re-serialized bytes with the files on disk and probes lookups. The
 * second checks hegemony spawn generation. The third rebuilds every table from DataConfig.json and
 * compares the result byte for byte with the shipped files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CoreSystem.App;
using CoreSystem.Assistant;
using GameObj.Configs;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The config tables: data/Resources/dataconfig/*.bytes, written from data/DataConfig.json by
    /// tools/ConfigWriter, loaded through BinCfgManager with the Resource loader.
    /// </summary>
    public class ConfigTests
    {
        [Fact]
        public void EveryTableLoadsThroughTheLoadAllListAndItsLookupsAnswer()
        {
            Isolated.Run(LoadAndLookUp);
        }

        private static void LoadAndLookUp()
        {
            // The returned writer holds everything printed to the console while loading; the
            // type-error check further down reads it.
            StringWriter log = LoadAll();

            // Each loader's ToBytes must equal the content of some shipped file. Comparing Base64
            // strings in a set makes this a content match that ignores file names and order, and a
            // mismatch names the loader's type.
            foreach (IBinCfgLoader loader in BinCfgManager.Loaders)
                Assert.True(ShippedFiles().Contains(Convert.ToBase64String(loader.ToBytes())), loader.GetType().Name + " is not as shipped");

            Assert.Equal("金币不足", MessageCfgHelper.Instance.Get(2));
            // An id with no row is expected to give the text "null" rather than throw.
            Assert.Equal("null", MessageCfgHelper.Instance.Get(99));

            List<NoticeInfoHelper> notices = new List<NoticeInfoHelper>();
            // GetCanUserNotices fills the caller's list; only rows 1 and 3 are expected, in that
            // order.
            NoticeConfigHelper.Instance.GetCanUserNotices(notices);
            Assert.Equal(new NoticeInfoHelper[] { NoticeConfigHelper.Instance.noticeMap[1], NoticeConfigHelper.Instance.noticeMap[3] }, notices.ToArray());

            ItemBuyConditionCfgDataHelper condition = ItemBuyConditionsCfgDataHelper.Instance.Get(20001, 1);
            Assert.Equal("通关竹林后可购买", condition.explainStr);
            // Loading must have printed a type error for a condition of type 9 and still finished,
            // since LoadAll returned.
            Assert.Contains("ItemBuyCondition Type Error :9", log.ToString());

            Assert.Equal(1.5, NpcCfgHelper.Instance.GetNpcSkillHurtRate(10));
            Assert.Equal(1.0, NpcCfgHelper.Instance.GetNpcSkillHurtRate(3));
            NpcPoolHelper pool = NpcPoolCfgHelper.Instance.Get(1);
            HashSet<short> picked = new HashSet<short>();
            // Forty calls to Perduce on pool 1 must together yield exactly two distinct class ids.
            for (int i = 0; i < 40; ++i)
                picked.Add(pool.Perduce().class_id);
            Assert.Equal(2, picked.Count);
        }

        [Fact]
        public void HegemonyBuildingsSpawnAsConfiguredAndLeaveTheNpcTableAsItWas()
        {
            Isolated.Run(SpawnHegemony);
        }

        private static void SpawnHegemony()
        {
            // The log isn't used here, but LoadAll still fails the test if loading doesn't finish
            // within 200 frames.
            LoadAll();
            HegemonyCfgHelper hegemony = HegemonyCfgHelper.Instance;

            NpcSpawnCfg build = hegemony.GetBuildSpawn(1);
            // Boxing into object arrays makes Assert.Equal compare type as well as value, so the
            // short and sbyte casts also pin each field's declared type; an int 1 would not equal
            // a boxed short 1.
            Assert.Equal(new object[] { 3001, (short)1003, 1, (sbyte)2, (short)1, (short)90, 500, 300 },
                new object[] { build.ai_id_, build.class_id_, build.batch_id_, build.camp_, build.org_id_, build.direction_, build.pos_.x_, build.pos_.y_ });
            // The spawn must own a separate position object, so changing build.pos_ can't move the
            // building's configured position.
            Assert.NotSame(hegemony.build_data_[1].build_gen_.pos_, build.pos_);

            // The 7 passed in is expected back as the guard's level_.
            List<NpcSpawnCfg> guards = hegemony.GenNpcSpawnCfg(hegemony.build_data_[1].servant_gen_[0].npcs_gen_, 7);
            Assert.Equal(2, guards.Count);
            Assert.Equal(new object[] { (short)7, 3, 500, (short)180 }, new object[] { guards[1].level_, guards[1].batch_id_, guards[1].pos_.x_, guards[1].direction_ });

            // The building's stats at levels 1 and 2 are checked against the plain npc row for
            // class 1003 read afterwards, which must be unchanged.
            NpcClassData level1 = hegemony.GenBuildNpc(1, 1);
            NpcClassData level2 = hegemony.GenBuildNpc(1, 2);
            Assert.Equal(new int[] { 120, 40, 5000, 5000 }, new int[] { level1.atk_, level1.def_, level1.max_hp_, level1.hp_ });
            Assert.Equal(new int[] { 0, 0, 8000, 8000 }, new int[] { level2.atk_, level2.def_, level2.max_hp_, level2.hp_ });
            NpcClassData table = NpcCfgHelper.Instance.Get(1003);
            Assert.Equal(new int[] { 0, 50, 3000, 3000 }, new int[] { table.atk_, table.def_, table.max_hp_, table.hp_ });

            Assert.Equal("君主等级10级开启", hegemony.ConditionCfgDataHepers[1].data.condition_desc_);
        }

        [Fact]
        public void TheWriterRewritesEveryShippedFileFromTheJson()
        {
            // No app start is needed, because the writer works from the JSON text alone.
            string json = File.ReadAllText(Path.Combine(DataFolder(), "DataConfig.json"));
            List<KeyValuePair<string, byte[]>> tables = ConfigWriter.TableWriter.Build(json);

            // The writer must produce one table per registered loader, and each table must equal
            // its shipped file, located through FileName.
            Assert.Equal(BinCfgManager.Loaders.Length, tables.Count);
            foreach (KeyValuePair<string, byte[]> table in tables)
                Assert.Equal(File.ReadAllBytes(ShippedFile(table.Key)), table.Value);
        }

        /// <summary>Starts the app with the Resource loader on data/, then loads every table, logging all.</summary>
        private static StringWriter LoadAll()
        {
            StringWriter log = new StringWriter();
            // All later console output in the process goes into this writer, and Run's timeout
            // message prints it.
            Console.SetOut(log);
            // Set before the app starts, so the Resource loader reads from data/.
            Application.dataPath = DataFolder();
            // The first platform setting's debug level is raised to Log before any frame runs.
            StarterScene.Load(new StarterScene.Settings()).starter.platformSettings[0].debugLevel = DebugLevel.Log;
            // Start-up completes over several frames, so LoadAll is only called once ScreenPrinter
            // reports the app initialized.
            Run(ScreenPrinter.IsAppInitialized, log);
            bool loaded = false;
            // The completion callback sets a captured flag, and Run pumps frames until it is set.
            BinCfgManager.LoadAll(() => loaded = true);
            Run(() => loaded, log);
            return log;
        }

        private static void Run(Func<bool> until, StringWriter log)
        {
            // Each frame advances 0.1 s. Frames 0 to 199 may run; at frame 200 the assertion fails
            // and shows the captured log.
            for (int frame = 0; !until(); ++frame)
            {
                Assert.True(frame < 200, "Timed out; the log showed:\n" + log);
                PlayerLoop.RunFrame(0.1f);
            }
        }

        private static HashSet<string> ShippedFiles()
        {
            // File contents are collected rather than names, so identical files collapse into one
            // entry.
            HashSet<string> files = new HashSet<string>();
            foreach (string file in Directory.GetFiles(Path.Combine(DataFolder(), "Resources/dataconfig")))
                files.Add(Convert.ToBase64String(File.ReadAllBytes(file)));
            return files;
        }

        private static string ShippedFile(string path)
        {
            return Path.Combine(DataFolder(), "Resources/" + ConfigWriter.TableWriter.FileName(path));
        }

        private static string DataFolder()
        {
            // Walks up from the test binary's directory to the first folder that contains
            // data/StreamingAssets. The TrimEnd lets GetDirectoryName step past a trailing slash.
            // If no ancestor matches, GetDirectoryName eventually returns null and Path.Combine
            // throws.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "data/StreamingAssets")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return Path.Combine(folder, "data");
        }
    }
}
