/*
 * Keeps a cache of loaded assets keyed by the loader's asset id, with one AssetInfo per id, and
 * serves repeat loads from it. Loader events arrive through OnAssetLoadEvent: a successful load
 * creates or refreshes an entry and adds a link on each cached dependent, while a failure drops
 * the entry. Update periodically runs a collection that removes entries with no live users and no
 * links, unloads them through the loader and releases the links they held, which can free more
 * entries in later rounds. A global unload and GC follow in deep mode or once enough entries have
 * gone. Initialize must supply the loader first, as loading, lookup and collection all use it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
    public class AssetAutoStrategy : AssetStrategy
	{
        // *********************************************
        // Variables
        // *********************************************
        public float unusedLifeTime = 10.0f;                        // 未使用资源的回收时间间隔, 单位秒
        /// <summary>
        /// Compared with m_UnusedCount, which sums the entries removed over several passes; with
        /// 50, passes removing 20, 20 and 15 trigger the global unload on the third, at a total of
        /// 55, and the count then resets to zero.
        /// </summary>
        public int unusedThreshold = 50;                            // 未使用资源数量阀值，只有得到的未使用资源数量到达此阀值时才调用引擎的全局回收
        private float m_lastClearTime = 0.0f;                       // 上次未使用资源回收的时间戳
        private int m_UnusedCount = 0;                              // 未使用资源统计

        private AssetLoader m_Loader = null;
        /// <summary>
        /// Ids whose unload failed during the current collection; later recursion rounds skip them
        /// so a failing entry is not selected over and over, and clearing the list at each
        /// collection's start lets them be retried next time.
        /// </summary>
        private List<int> m_RemoveIgnoreList = new List<int>();     // 缓存当前卸载无法卸载所需要跳过的资源列表
        private Map<int, AssetInfo> m_AssetMap = new Map<int, AssetInfo>();			// 资源引用缓存
		
        // *********************************************
        // Methods
        // *********************************************
        public override void Initialize(AssetLoader loader)
        {
            m_Loader = loader;
            if (m_Loader == null)
            {
                DebugHelper.LogException(new ArgumentNullException("loader"));
            }
        }
		
        public override void Shutdown()
        {
            // Every cached asset is unloaded here whatever its users or links, then the map is
            // emptied; the deep pass that follows finds nothing to remove but still forces the
            // global unload and GC.
            foreach (KeyValuePair<int, AssetInfo> kvp in m_AssetMap)
            {
                m_Loader.UnloadObject(kvp.Key, kvp.Value.asset);
            }
            m_AssetMap.Clear();

            // 清理所有资源
            DoUnloadUnusedAssets(true);
        }
		
        /// <summary>
        /// Uses scaled Time.time, so while the time scale is zero the interval never elapses and no
        /// automatic pass runs.
        /// </summary>
        public override void Update()
        {
            // 回收引用计数为0的闲置资源
            if (Time.time - m_lastClearTime > unusedLifeTime) // 回收时间间隔
            {
                DoUnloadUnusedAssets(false);           // 根据设定在闲置时间段间隔自动进行回收
                m_lastClearTime = Time.time;  // 刷新回收时间戳
            }
        }

        public override void UnloadUnusedAssets(bool deepMode)
        {
            DoUnloadUnusedAssets(deepMode);
        }

        // *********************************************
        // Loading impls.
        // *********************************************
        public override int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            // Serves only assets already cached; it returns 0 without any request when the id is
            // unknown or its entry holds neither a main asset nor sources, otherwise the loader is
            // asked to clone under a fresh handle id, which is returned.
            int assetId = m_Loader.PathToId(assetPath);
            // Check asset map
            AssetInfo assetInfo = null;
            if (!m_AssetMap.TryGetValue(assetId, out assetInfo) || (assetInfo.asset == null && assetInfo.sources == null))
            {
                return 0;
            }
             // Dispatch the loaded event
            int handleId = m_Loader.GenerateHandleId();
            AssetDataInfo dataInfo = new AssetDataInfo(assetInfo.sources, assetPath, assetId, handleId, count, appendData, handler);
            dataInfo.outside = true;
            dataInfo.asset = assetInfo.asset;
            // Dispatch
            m_Loader.RequestClone(dataInfo);
            // Return the temp asset info
            return handleId;
        }

        public override int LoadScene(string sceneName, object appendDat, AssetEventHandler handler)
        {
            return 0;
        }
		
        public override bool IsLoaded(string assetPath)
        {
            int assetId = m_Loader.PathToId(assetPath);
            AssetInfo assetInfo = null;
            if (!m_AssetMap.TryGetValue(assetId, out assetInfo))
            {
                // Null map
                return false;
            }
            // An entry holding only sources counts as not loaded here, although LoadObject would
            // still serve it.
            if (assetInfo.asset == null)
            {
                // Not ready
                return false;
            } 
            return true;
        }

        public override void OnAssetLoadEvent(AssetDataInfo dataInfo)
        {
            switch (dataInfo.type)
            {
                case AssetEventType.Loaded:
                    OnAssetLoaded(dataInfo);
                    break;
                case AssetEventType.LoadFailed:
                    OnAssetLoadFailed(dataInfo);
                    break;
            }
        }

        // *********************************************
        // Implements
        // *********************************************
        protected void DoUnloadUnusedAssets(bool deepMode)
        {
            m_RemoveIgnoreList.Clear();
            // Remove trash
            int counter = RecursiveRemoveAssets();
            if (counter != 0)
            {
                DebugHelper.Log("System collect unused asset count: " + counter.ToString() + "/" + m_AssetMap.Count.ToString());
            }
            // The total since the last global unload is kept, so the threshold check below sees
            // removals from earlier passes as well.
            m_UnusedCount += counter;
            // Unload resources
            if (deepMode || ((m_Loader != null) && (m_UnusedCount >= unusedThreshold)))
            {
                float startTime = Time.realtimeSinceStartup;
                // Global unload
                m_Loader.UnloadUnusedAssets(true);
                CoreUtility.GCCollect(deepMode);
                m_UnusedCount = 0;

                float endTime = Time.realtimeSinceStartup;
                string resultMsg = "Global collect touched";
                resultMsg += " Time=" + (endTime - startTime).ToString("#.##");
                resultMsg += " Mode=" + (deepMode?"Deep":"Normal");
                DebugHelper.Log(resultMsg);
            }
        }

        /// <summary>
        /// 递归进行无用的资源的回收
        /// </summary>
        private int RecursiveRemoveAssets()
        {
            // 累计需要移除的AssetInfo列表
            List<int> needRemove = new List<int>();
            // Works in rounds: every entry is checked and dead keys are gathered, then they are
            // removed, then the method calls itself. If A was loaded with dependent B, B holds one
            // link to A; once A has no live users it goes in round one, B loses its only link and
            // goes in round two.
            m_AssetMap.Begin();
            while (m_AssetMap.Next())
            {
                if (m_RemoveIgnoreList.Contains(m_AssetMap.Key))
                {
                    continue;
                }
                if (m_AssetMap.Value == null)
                {
                    needRemove.Add(m_AssetMap.Key);
                    continue;
                }
                // ClearUnused has to run before isAlive: it drops users destroyed as Unity
                // objects, which isAlive alone still counts while their weak references live.
                m_AssetMap.Value.ClearUnused();
                if (!m_AssetMap.Value.isAlive)
                {
                    needRemove.Add(m_AssetMap.Key);
                    continue;
                }
            }
            // 处理资源卸载
            int counter = 0;
            while (counter < needRemove.Count)
            {
                int key = needRemove[counter];
                AssetInfo assetInfo = m_AssetMap[key];
                if (assetInfo.asset != null)
                {
                    // When the loader refuses the unload, the entry stays in the map with its
                    // links intact and its id is skipped for the rest of this collection.
                    if (!m_Loader.UnloadObject(assetInfo.assetId, assetInfo.asset))
                    {
                        m_RemoveIgnoreList.Add(assetInfo.assetId);
                        DebugHelper.LogWarning("Unload object failed: " + assetInfo.assetId);
                        ++counter;
                        continue;
                    }
                    // 映射不会被清理，直到资源卸载成功
                }
                // 通知资源Link的资源进行回收
                List<int> assetIdList = new List<int>();
                m_Loader.GetDependents(key, assetIdList);
                for (int i = 0; i < assetIdList.Count; ++i)
                {
                    AssetInfo linkAsset = null;
                    if (m_AssetMap.TryGetValue(assetIdList[i], out linkAsset))
                    {
                        linkAsset.RemoveLink(key);
                    }
                }
                // 移除已经无引用的资源
                m_AssetMap.Remove(key);
                ++counter;
            }

            // 继续迭代进行回收无法被之前回收的无引用资源
            if (needRemove.Count == 0)
            {
                // Rounds stop when one selects nothing; every selected key is either removed or
                // ignored afterwards, so the eligible set shrinks. The total counts all selected
                // keys, including those whose unload failed.
                return needRemove.Count;
            }
            return needRemove.Count + RecursiveRemoveAssets();                  // 递归
        }

        private void OnAssetLoaded(AssetDataInfo dataInfo)
        {
            if (dataInfo.assetId == 0)
            {
                return;
            }
            AssetInfo info = null;
            // A reload of a known id reuses its entry, and the links it holds on its dependents.
            bool newEntry = !m_AssetMap.TryGetValue(dataInfo.assetId, out info);
            if (newEntry)
            {
                info = new AssetInfo(dataInfo.asset, dataInfo.sources, dataInfo.assetId);
                m_AssetMap.Add(dataInfo.assetId, info);
            }
            // On a reload the entry's previous asset is compared with the new one; a mismatch is
            // only logged and the new asset replaces it.
            if (!object.Equals(info.asset, dataInfo.asset))
            {
                // When is not the same
                DebugHelper.LogWarning(new Exception("Loaded resource is not the same: " + dataInfo.path));
            }
            info.asset = dataInfo.asset;
            // Assigning sources registers them again as weakly held users and extends the entry's
            // life once per source.
            info.sources = dataInfo.sources;
            info.immortal = dataInfo.immortal;
            // The contain Links will increase their reference
            List<int> resultList = new List<int>();
            // Each dependent gains one link to this newly loaded asset, which keeps it alive until
            // this asset is removed.
            if (newEntry)
                m_Loader.GetDependents(dataInfo.assetId, resultList);
            for (int i = 0; i < resultList.Count; ++i)
            {
                int targetId = resultList[i];
                AssetInfo targetInfo = null;
                if (!m_AssetMap.TryGetValue(targetId, out targetInfo))
                {
                    continue;
                }
                targetInfo.AddLink(dataInfo.assetId);
            }
            // Add Result
            if (dataInfo.result != null)
            {
                // The result is cast to object[], and each non-null element becomes a weakly held
                // user that keeps the entry alive while it exists.
                info.AddObject((object[])dataInfo.result);
            }
        }

        private void OnAssetLoadFailed(AssetDataInfo dataInfo)
        {
            // Unload the loaded asset
            if (dataInfo.asset != null)
            {
                m_Loader.UnloadObject(dataInfo.assetId, dataInfo.asset);
            }
            m_AssetMap.Remove(dataInfo.assetId);
        }
    }
}
