// Stand-in for Unity's Resources, written for this project's host; not Unity's code. It reads the
// files under the Resources folder of the player's data path: a text or bytes file gives a
// TextAsset, any other file is read as an asset in the stand-in's bundle format.
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static string folder
        {
            get { return Path.Combine(Application.dataPath, "Resources"); }
        }

        public static Object Load(string path)
        {
            string directory = Path.Combine(folder, Path.GetDirectoryName(path));
            if (!Directory.Exists(directory))
                return null;
            foreach (string file in Directory.GetFiles(directory, Path.GetFileName(path) + ".*"))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".txt" || ext == ".bytes")
                    return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
                AssetBundle bundle = AssetBundle.FromBytes(File.ReadAllBytes(file));
                if (bundle != null)
                    return bundle.mainAsset;
            }
            return null;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation(null);
        }
    }
}
