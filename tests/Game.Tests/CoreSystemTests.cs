/*
 * Checks the core helpers directly, without starting the app: the Map container and its cursor,
 * path and hash helpers, version parsing, SerializedAsset and creation by type name.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using CoreSystem.Components;
using CoreSystem.Utility;
using Xunit;

namespace Game.Tests
{
    public class CoreSystemTests
    {
        [Fact]
        public void MapCursorVisitsEachEntryOnceAfterGrowingAndRemoving()
        {
            Map<int, string> map = new Map<int, string>();
            for (int i = 0; i < 40; ++i)
                map.Add(i * 7, "v" + i);
            // i runs 0, 3, …, 39, removing 14 of the 40 keys. That leaves 26, and key 1000 makes
            // 27.
            for (int i = 0; i < 40; i += 3)
                Assert.True(map.Remove(i * 7));
            map[1000] = "reused";

            Dictionary<int, string> seen = new Dictionary<int, string>();
            map.Begin();
            // Dictionary.Add throws on a repeated key, so this loop also proves the cursor visits
            // no entry twice.
            while (map.Next())
                seen.Add(map.Key, map.Value);

            Assert.Equal(27, map.Count);
            Assert.Equal(27, seen.Count);
            Assert.Equal("reused", seen[1000]);
            Assert.False(map.ContainsKey(0));
            string value;
            // 38 is not a multiple of 3, so key 266 survived the removals with its value "v38".
            Assert.True(map.TryGetValue(38 * 7, out value));
            Assert.Equal("v38", value);
            int viaForeach = 0;
            foreach (KeyValuePair<int, string> kvp in map)
            {
                Assert.Equal(seen[kvp.Key], kvp.Value);
                ++viaForeach;
            }
            Assert.Equal(27, viaForeach);
        }

        [Fact]
        public void PathHelperJoinsWithOneSlashAndKeepsTheUrlScheme()
        {
            Assert.Equal("http://host/res/a.bundle", PathHelper.AdjustUrl(PathHelper.Combine("http://host/", "/res\\a.bundle")));
            Assert.Equal("assets/ui/a.prefab", PathHelper.Combine(string.Empty, "assets\\ui/a.prefab"));
            Assert.Equal("assets/ui/a.bundle", PathHelper.ChangeExtension("assets/ui/a.prefab", ".bundle"));
            // Only the last dot in the file name starts an extension, so the dot in "x.y" is kept.
            Assert.Equal("a", PathHelper.GetFileNameWithoutExt("assets/x.y/a.prefab"));
            Assert.Equal("assets/x.y/a", PathHelper.GetPathWithoutExt("assets/x.y/a"));
        }

        [Fact]
        public void HashesOfPathsLongerThanThePoolsBuffersFoldCaseAndSlashes()
        {
            // The path is 314 characters long. Its hash must ignore case and treat '\\' as '/'.
            string path = "Assets/" + new string('x', 300) + ".prefab";
            Assert.Equal(StringHelper.PathHashCode(path.ToLowerInvariant()), StringHelper.PathHashCode(path.Replace('/', '\\')));
            Assert.Equal(StringHelper.LowerHashCode(path.ToLowerInvariant()), StringHelper.LowerHashCode(path));
        }

        [Fact]
        public void ASerializedAssetGivesBackWhatEachKeyLastHeld()
        {
            SerializedAsset asset = (SerializedAsset)UnityEngine.ScriptableObject.CreateInstance(typeof(SerializedAsset));
            asset.Serialize("a", "first");
            asset.Serialize("b", "second");
            Assert.Equal("first", asset.Deserialize("a"));
            Assert.Equal("second", asset.Deserialize("b"));
            asset.Serialize("b", "third");
            // Serializing a key again replaces its earlier value.
            Assert.Equal("third", asset.Deserialize("b"));
        }

        [Fact]
        public void RuntimeHelperCreatesAClassOfAnotherAssemblyByName()
        {
            object created = RuntimeHelper.Instance("Game.Tests.CoreSystemTests");
            Assert.IsType<CoreSystemTests>(created);
            // An unknown class name gives null rather than an exception.
            Assert.Null(RuntimeHelper.Instance("Game.Tests.NoSuchClass"));
        }
    }
}
