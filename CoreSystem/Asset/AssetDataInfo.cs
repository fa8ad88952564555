/*
 * Holds the serializable records for asset bundles and scenes, plus the objects that carry load
 * requests and their results. AssetBundleDatabase owns the AssetBundleInfo and AssetSceneInfo
 * lists and several id lists that refer to bundles by id, and it keeps those in step on removal
 * and cloning. Callers queue requests into a LoadRequestSet with Push, then hand one combined
 * result to Touch. Touch splits that result into one AssetEventArgs per queued request and sends
 * each to its handlers. AssetDataInfo carries one load's state between those steps and records
 * failure through Failed and IsFailed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
    /// <summary>
    /// Describes one bundle; dependents holds ids of other AssetBundleInfo entries in the same
    /// database.
    /// </summary>
    [Serializable]
    public class AssetBundleInfo
    {
        public int id = 0;
        public int encryptor = 0;
        public int size = 0;
        /// <summary>
        /// Starts at -1 until something assigns it.
        /// </summary>
        public int generation = -1;
        public bool important = true;

        public string path = string.Empty;
        public string version = string.Empty;

        public List<int> dependents = new List<int>();

        public AssetSubPackID subPackId = AssetSubPackID.Basis;

        public AssetBundleInfo()
        {
            
        }

        /// <summary>
        /// The copy gets its own dependents list filled with the same ids, so later edits to either
        /// list leave the other alone.
        /// </summary>
        public AssetBundleInfo(AssetBundleInfo src)
        {
            id = src.id;
            encryptor = src.encryptor;
            size = src.size;
            important = src.important;

            path = src.path;
            version = src.version;
            subPackId = src.subPackId;

            dependents.AddRange(src.dependents);
        }
    }

    [Serializable]
    public class AssetSceneInfo
    {
        public int assetId;
        public string name;
        
        public AssetSceneInfo(int assetId, string name)
        {
            this.assetId = assetId;
            this.name = name;
        }
    }

    /// <summary>
    /// Bundles are keyed by id, and the int lists and sceneList refer to bundles by that id rather
    /// than holding the objects.
    /// </summary>
    [Serializable]
    public class AssetBundleDatabase
    {
        public const string bundleExt = ".bundle";
        public const string rootPath = "";
        public const string databaseName = "database";
        public const string libraryName = "basisdata";
        public const string versionPath = "version.txt";
        public const string bytesExt = ".bytes";

        /// <summary>
        /// Evaluates to "database.bundle".
        /// </summary>
        public static string databasePath
        {
            get
            {
                return databaseName + AssetBundleDatabase.bundleExt;
            }
        }

        /// <summary>
        /// Evaluates to "basisdata.bytes"; libraryBundlePath below gives the same name with
        /// ".bundle".
        /// </summary>
        public static string libraryPath
        {
            get
            {
                return libraryName + AssetBundleDatabase.bytesExt;
            }
        }

        public static string libraryBundlePath
        {
            get
            {
                return libraryName + AssetBundleDatabase.bundleExt;
            }
        }

        public List<int> basicList = new List<int>();
        public List<int> preloadList = new List<int>();
        public List<int> multiList = new List<int>();
        public List<int> neverUnloadList = new List<int>();

        public List<AssetSceneInfo> sceneList = new List<AssetSceneInfo>();
        public List<AssetBundleInfo> assetBundleInfos = new List<AssetBundleInfo>();

        public AssetBundleDatabase()
        {
        }

        public AssetBundleDatabase(AssetBundleDatabase src)
        {
            // Deep copy, so the new database never shares info objects or lists with src.
            Clone(src);
        }

        /// <summary>
        /// Appends without checking for an existing id, so duplicates are possible; Get and Remove
        /// then act only on the first match.
        /// </summary>
        public AssetBundleInfo Add(int id, string path, AssetSubPackID subPackId)
        {
            AssetBundleInfo info = new AssetBundleInfo();
            info.id = id;
            info.path = path;
            info.subPackId = subPackId;

            assetBundleInfos.Add(info);

            return info;
        }

        /// <summary>
        /// Linear search in insertion order; returns null when no entry has the id.
        /// </summary>
        public AssetBundleInfo Get(int id)
        {
            int count = assetBundleInfos.Count;

            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo info = assetBundleInfos[i];

                if (info.id == id)
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false and leaves the bundle list unchanged when the id is absent, though the
        /// preloadList entry is already gone by then.
        /// </summary>
        public bool Remove(int id)
        {
            preloadList.Remove(id);

            int count = assetBundleInfos.Count;

            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo info = assetBundleInfos[i];

                if (info.id == id)
                {
                    // Every bundle that lists the removed id as a dependent has its version
                    // cleared to empty; its dependents list still contains the id.
                    foreach (AssetBundleInfo o in assetBundleInfos)
                    {
                        if (o.dependents.Contains(info.id))
                        {
                            o.version = string.Empty;
                        }
                    }

                    foreach (AssetSceneInfo n in sceneList)
                    {
                        if (n.assetId == id)
                        {
                            // Breaking right after the Remove matters, because continuing a
                            // foreach over a list just modified would throw; only the first
                            // matching scene is removed.
                            sceneList.Remove(n);
                            break;
                        }
                    }

                    // Returning straight after RemoveAt also keeps the index loop from running on
                    // a list whose count has changed.
                    assetBundleInfos.RemoveAt(i);
                    basicList.Remove(id);
                    preloadList.Remove(id);
                    multiList.Remove(id);
                    neverUnloadList.Remove(id);

                    return true;
                }
            }

            return false;
        }

        public void Clear()
        {
            basicList.Clear();
            preloadList.Clear();
            multiList.Clear();
            neverUnloadList.Clear();
            assetBundleInfos.Clear();
        }

        /// <summary>
        /// Replaces every list with copies from src, clearing first so nothing from the previous
        /// contents survives. Scene and bundle entries are rebuilt as new objects, so the two
        /// databases can be edited independently afterwards.
        /// </summary>
        public void Clone(AssetBundleDatabase src)
        {
            basicList.Clear();
            basicList.AddRange(src.basicList);

            preloadList.Clear();
            preloadList.AddRange(src.preloadList);

            multiList.Clear();
            multiList.AddRange(src.multiList);

            neverUnloadList.Clear();
            neverUnloadList.AddRange(src.neverUnloadList);

            sceneList.Clear();

            foreach (AssetSceneInfo info in src.sceneList)
            {
                sceneList.Add(new AssetSceneInfo(info.assetId, info.name));
            }

            assetBundleInfos.Clear();

            foreach (AssetBundleInfo assetInfo in src.assetBundleInfos)
            {
                assetBundleInfos.Add(new AssetBundleInfo(assetInfo));
            }
        }

        public bool HasScene(string name)
        {
            return GetSceneInfo(name) != null;
        }

        /// <summary>
        /// Exact, case-sensitive name match; returns the first matching scene or null.
        /// </summary>
        public AssetSceneInfo GetSceneInfo(string name)
        {
            return sceneList.Find(delegate(AssetSceneInfo info) { return info.name == name; });
        }
    }

    /// <summary>
    /// Wraps the database so Unity can store it as an asset.
    /// </summary>
    public class AssetBundleDatabaseAsset : ScriptableObject
    {
        public AssetBundleDatabase database = new AssetBundleDatabase();
    }

    public abstract class AssetDecryptor
    {
        /// <summary>
        /// Maps a byte array to a new byte array; subclasses define the transform.
        /// </summary>
        public abstract Byte[] Execute(Byte[] bytes);
    }

    public abstract class AssetEncryptor
    {
        public abstract byte[] Execute(byte[] bytes);
    }

    public class AssetEventArgs
    {
        public readonly int handleId;
        public readonly string name;
        public readonly object data;
        public readonly UnityEngine.Object source;
        public readonly UnityEngine.Object result;
        public readonly UnityEngine.Object[] results;
        public readonly float percentage;

        /// <summary>
        /// assets is stored as given, not copied, and result is its first element. result is null
        /// when assets is null or empty, so handlers can read result for single-asset loads.
        /// </summary>
        public AssetEventArgs(int handleId, object data, UnityEngine.Object source, UnityEngine.Object[] assets, string name, float percentage)
        {
            this.handleId = handleId;
            this.name = name;
            this.data = data;
            this.source = source;
            this.percentage = percentage;

            this.results = assets;

            if (assets != null)
            {
                if (assets.Length > 0)
                {
                    this.result = assets[0];
                }
                else
                {
                    this.result = null;
                }
            }
            else
            {
                this.result = null;
            }
        }
    }

    /// <summary>
    /// Groups several requests for the same path so a single load can answer all of them; each
    /// LoadRequestInfo claims count consecutive results.
    /// </summary>
    public class LoadRequestSet
    {
        /// <summary>
        /// Recomputed on every read as the sum of the queued counts; 0 when nothing has been
        /// pushed.
        /// </summary>
        public int count
        {
            get
            {
                int count = 0;

                for (int i = 0; i < infos.Count; i++)
                {
                    count += infos[i].count;
                }

                return count;
            }
        }

        public bool outside = true;
        public string path = string.Empty;
        public int assetId = 0;

        public List<LoadRequestInfo> infos = new List<LoadRequestInfo>();

        /// <summary>
        /// Scratch list reused by every Touch call; ToArray gives each event its own array, so
        /// clearing it later does not affect events already sent.
        /// </summary>
        private List<UnityEngine.Object> m_TempResults = new List<UnityEngine.Object>();

        public LoadRequestSet(string filePath)
        {
            this.path = filePath;
            this.assetId = 0;
        }

        public LoadRequestSet(string filePath, int assetId)
        {
            this.path = filePath;
            this.assetId = assetId;
        }

        /// <summary>
        /// Same as the three-argument overload with touchHandler true, so each request's own
        /// handler is called as well as the shared one.
        /// </summary>
        public void Touch(AssetEventArgs args, AssetEventHandler handler)
        {
            Touch(args, true, handler);
        }

        public void Touch(AssetEventArgs args, bool touchHandler, AssetEventHandler handler)
        {
            // A non-empty result whose length differs from the summed request counts is logged,
            // and then no handler is called at all.
            if (args.results != null && args.results.Length > 0 && args.results.Length != this.count)
            {
                DebugHelper.LogException(new Exception("Loaded count not match request count: " + path));
            }
            else
            {
                int index = 0;

                // With null or empty results, every request still gets an event, with null results
                // and result, so failures reach each handler.
                if (args.results == null || args.results.Length == 0)
                {
                    for (int i = 0; i < infos.Count; i++)
                    {
                        LoadRequestInfo loadInfo = infos[i];

                        // A request pushed with id 0 reports under the handle id of the incoming
                        // args; any other id replaces it.
                        AssetEventArgs eventArgs = new AssetEventArgs((loadInfo.id == 0) ? args.handleId : loadInfo.id, loadInfo.data, args.source, null, args.name, args.percentage);

                        // The request's own handler runs before the shared handler for the same
                        // event.
                        if (touchHandler && loadInfo.handler != null)
                        {
                            loadInfo.handler(eventArgs);
                        }

                        if (handler != null)
                        {
                            handler(eventArgs);
                        }
                    }
                }
                else
                {
                    // Results are handed out in push order. For counts 2 and 3 (count 5), the
                    // first request gets results[0..1] and index moves to 2, then the second gets
                    // results[2..4].
                    for (int i = 0; i < infos.Count; i++)
                    {
                        LoadRequestInfo loadInfo = infos[i];

                        m_TempResults.Clear();

                        for (int j = 0; j < loadInfo.count; j++)
                        {
                            m_TempResults.Add(args.results[index + j]);
                        }

                        index += loadInfo.count;

                        AssetEventArgs eventArgs = new AssetEventArgs((loadInfo.id == 0) ? args.handleId : loadInfo.id, loadInfo.data, args.source, m_TempResults.ToArray(), args.name, args.percentage);

                        if (touchHandler && loadInfo.handler != null)
                        {
                            loadInfo.handler(eventArgs);
                        }

                        if (handler != null)
                        {
                            handler(eventArgs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses id 0, so Touch reports this request under the incoming handle id.
        /// </summary>
        public void Push(int count, object data, AssetEventHandler handler)
        {
            Push(0, count, data, handler);
        }

        public void Push(int id, int count, object data, AssetEventHandler handler)
        {
            LoadRequestInfo info = new LoadRequestInfo();
            info.count = count;
            info.data = data;
            info.handler = handler;
            info.id = id;

            infos.Add(info);
        }
    }

    /// <summary>
    /// Carries one load's request fields and its outcome between the stages of a load.
    /// </summary>
    [Serializable]
    public class AssetDataInfo
    {
        public AssetEventType type;

        public int handleId = 0;
        public int assetId = 0;

        public string path = String.Empty;
        public object data = null;
        public int count = 0;

        public bool immortal = false;
        public bool outside = false;

        public UnityEngine.Object asset = null;
        public UnityEngine.Object source = null;
        public UnityEngine.Object[] sources = null;

        public UnityEngine.Object[] result = null;

        public float percentage = 0.0f;

        public AssetEventHandler handler = null;

        /// <summary>
        /// Copies field by field; the arrays, data and Unity objects are shared by reference, not
        /// duplicated.
        /// </summary>
        public AssetDataInfo(AssetDataInfo dataInfo)
        {
            handleId = dataInfo.handleId;
            assetId = dataInfo.assetId;

            data = dataInfo.data;
            path = dataInfo.path;
            count = dataInfo.count;

            immortal = dataInfo.immortal;
            outside = dataInfo.outside;

            asset = dataInfo.asset;
            source = dataInfo.source;
            sources = dataInfo.sources;

            result = dataInfo.result;

            type = dataInfo.type;
            percentage = dataInfo.percentage;

            handler = dataInfo.handler;
        }

        /// <summary>
        /// Leaves result null as well as sources, so IsFailed reports true until one of them is
        /// assigned.
        /// </summary>
        public AssetDataInfo(string path, int assetId, int handleId, int count, object data, AssetEventHandler handler)
        {
            this.sources = null;
            this.assetId = assetId;
            this.handleId = handleId; 
            this.count = count; 
            this.data = data;
            this.path = path;
            this.handler = handler;
        }

        public AssetDataInfo(UnityEngine.Object[] sources, string path, int assetId, int handleId, int count, object data, AssetEventHandler handler)
        {
            this.sources = sources;
            this.assetId = assetId;
            this.handleId = handleId;
            this.count = count; 
            this.data = data;
            this.path = path;
            this.handler = handler;
        }

        /// <summary>
        /// Copies dataInfo first, then overwrites only the event type.
        /// </summary>
        public AssetDataInfo(AssetEventType type, AssetDataInfo dataInfo) : this(dataInfo)
        {
            this.type = type;
        }

        /// <summary>
        /// count stays 0 and percentage stays 0 here.
        /// </summary>
        public AssetDataInfo(AssetEventType type, string path, int assetId, int handleId, object data, AssetEventHandler handler)
        {
            this.type = type;
            this.handleId = handleId;
            this.assetId = assetId;
            this.data = data;
            this.path = path;
            this.handler = handler;
        }

        public AssetDataInfo(AssetEventType type, string path, int assetId, int handleId, object data, float percentage)
        {
            this.type = type;
            this.handleId = handleId;
            this.assetId = assetId;
            this.data = data;
            this.path = path;
            this.percentage = percentage;
        }

        /// <summary>
        /// Drops the loaded references and immortal, then marks the event as LoadFailed; count,
        /// path and handler are kept.
        /// </summary>
        public void Failed()
        {
            this.asset = null;
            this.sources = null;
            this.result = null;
            this.immortal = false;
            this.type = AssetEventType.LoadFailed;
        }

        /// <summary>
        /// Checks only sources and result, not type, so it is also true for an info that has not
        /// loaded yet.
        /// </summary>
        public bool IsFailed()
        {
            return sources == null && result == null;
        }
    }
}
