using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using CoreSystem.Basis;

namespace CoreSystem.Assistant
{
    /// <summary>
    /// 引擎相关的通用辅助函数。
    /// </summary>
    public static class CoreUtility
    {
        /// <summary>
        /// The quit routine of the running app; the start scene installs it.
        /// </summary>
        public static DefaultHandler quitImpl = null;

        private struct LocalTransform
        {
            public Vector3 position;
            public Quaternion rotation;
            public Vector3 scale;
        }

        private static Dictionary<Transform, LocalTransform> ms_SavedLocalTransforms = new Dictionary<Transform, LocalTransform>();

        public static void Quit()
        {
            if (quitImpl != null)
                quitImpl();
        }

        public static void Destroy(UnityEngine.Object obj)
        {
            if (obj != null)
                UnityEngine.Object.Destroy(obj);
        }

        public static void DestroyImmediate(UnityEngine.Object obj, bool allowDestroyingAssets)
        {
            if (obj != null)
                UnityEngine.Object.DestroyImmediate(obj, allowDestroyingAssets);
        }

        public static bool IsAndroid()
        {
            return Application.platform == RuntimePlatform.Android;
        }

        /// <summary>
        /// A prefab asset is in no scene: its root reports itself active but not active in the
        /// hierarchy.
        /// </summary>
        public static bool IsAsset(GameObject go)
        {
            if (go == null)
                return false;
            GameObject root = go.transform.root.gameObject;
            return root.activeSelf && !root.activeInHierarchy;
        }

        /// <summary>
        /// Whether files of the extension are loaded as they are (textures, materials, sounds,
        /// text, data) rather than instantiated like prefabs.
        /// </summary>
        public static bool IsSourceAssetByExt(string ext)
        {
            switch (ext.ToLower())
            {
                case ".png":
                case ".jpg":
                case ".tga":
                case ".mat":
                case ".wav":
                case ".mp3":
                case ".ogg":
                case ".txt":
                case ".bytes":
                case ".asset":
                case ".anim":
                case ".controller":
                    return true;
                default:
                    return false;
            }
        }

        public static bool CheckIsUrl(string url)
        {
            return !string.IsNullOrEmpty(url) && url.Contains("://");
        }

        /// <summary>
        /// MD5 of the file's bytes in lower-case hex.
        /// </summary>
        public static string MD5HashFromFile(string fileName)
        {
            using (FileStream file = File.OpenRead(fileName))
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(file);
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Collects managed garbage; the deep mode also unloads the assets nothing uses.
        /// </summary>
        public static void GCCollect(bool deepMode)
        {
            if (deepMode)
                Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        /// <summary>
        /// Moves child under parent, or to the scene root for a null parent, keeping its world
        /// pose; with inheritLayer the moved tree takes the parent's layer.
        /// </summary>
        public static void AttachChild(Transform parent, Transform child, bool inheritLayer = false)
        {
            child.parent = parent;
            if (inheritLayer && parent != null)
            {
                int layer = parent.gameObject.layer;
                ForEach(child, delegate(Transform item)
                {
                    item.gameObject.layer = layer;
                    return false;
                });
            }
        }

        public static void SaveLocalTransform(Transform transform)
        {
            LocalTransform local;
            local.position = transform.localPosition;
            local.rotation = transform.localRotation;
            local.scale = transform.localScale;
            ms_SavedLocalTransforms[transform] = local;
        }

        /// <summary>
        /// Puts back the local pose kept by SaveLocalTransform, once.
        /// </summary>
        public static void RevertLocalTransform(Transform transform)
        {
            LocalTransform local;
            if (!ms_SavedLocalTransforms.TryGetValue(transform, out local))
                return;
            ms_SavedLocalTransforms.Remove(transform);
            transform.localPosition = local.position;
            transform.localRotation = local.rotation;
            transform.localScale = local.scale;
        }

        public static void NormalizeTransform(Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Visits the node and then its descendants, depth first; returns true as soon as the
        /// functor does, which ends the walk.
        /// </summary>
        public static bool ForEach(Transform transform, Param1ReturnHandler<Transform, bool> functor)
        {
            if (functor(transform))
                return true;
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (ForEach(transform.GetChild(i), functor))
                    return true;
            }
            return false;
        }
    }
}
