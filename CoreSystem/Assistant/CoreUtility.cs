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
        private static Dictionary<Transform, LocalTransform> ms_SavedTransforms = new Dictionary<Transform, LocalTransform>();

        public static void Quit()
        {
            if (quitImpl != null)
                quitImpl();
        }

        public static void Destroy(this UnityEngine.Object obj)
        {
            if (obj != null)
                UnityEngine.Object.Destroy(obj);
        }

        public static void DestroyImmediate(UnityEngine.Object obj, bool allowDestroyingAssets = false)
        {
            if (obj != null)
                UnityEngine.Object.DestroyImmediate(obj, allowDestroyingAssets);
        }

        public static bool IsAndroid()
        {
            return Application.platform == RuntimePlatform.Android;
        }

        public static bool IsMobile()
        {
            return IsAndroid() || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static void SetActive(GameObject go, bool value)
        {
            if (go != null)
                go.SetActive(value);
        }

        public static void SetActive(Component component, bool value)
        {
            if (component != null)
                component.gameObject.SetActive(value);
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

        public static bool IsAsset(Transform transform)
        {
            return transform != null && IsAsset(transform.gameObject);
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
            SavePose(ms_SavedLocalTransforms, transform, transform.localPosition, transform.localRotation);
        }

        /// <summary>
        /// Puts back the local pose kept by SaveLocalTransform, once.
        /// </summary>
        public static void RevertLocalTransform(Transform transform)
        {
            RevertPose(ms_SavedLocalTransforms, transform, false);
        }

        /// <summary>
        /// Keeps the world position and rotation, and the local scale, for RevertTransform.
        /// </summary>
        public static void SaveTransform(Transform transform)
        {
            SavePose(ms_SavedTransforms, transform, transform.position, transform.rotation);
        }

        /// <summary>
        /// Puts back the pose kept by SaveTransform, once.
        /// </summary>
        public static void RevertTransform(Transform transform)
        {
            RevertPose(ms_SavedTransforms, transform, true);
        }

        private static void SavePose(Dictionary<Transform, LocalTransform> saved, Transform transform, Vector3 position, Quaternion rotation)
        {
            LocalTransform pose;
            pose.position = position;
            pose.rotation = rotation;
            pose.scale = transform.localScale;
            saved[transform] = pose;
        }

        private static void RevertPose(Dictionary<Transform, LocalTransform> saved, Transform transform, bool world)
        {
            LocalTransform pose;
            if (!saved.TryGetValue(transform, out pose))
                return;
            saved.Remove(transform);
            if (world)
            {
                transform.position = pose.position;
                transform.rotation = pose.rotation;
            }
            else
            {
                transform.localPosition = pose.position;
                transform.localRotation = pose.rotation;
            }
            transform.localScale = pose.scale;
        }

        public static void NormalizeTransform(Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        public static void NormalizeTransform(GameObject gameObject)
        {
            NormalizeTransform(gameObject.transform);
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

        /// <summary>
        /// The same walk, handing the functor the node it started from with each node visited.
        /// </summary>
        public static bool ForEach(Transform transform, Param2ReturnHandler<Transform, Transform, bool> functor)
        {
            return ForEach(transform, delegate(Transform item) { return functor(transform, item); });
        }
    }
}
