/*
 * Batches asset load requests by path and loads them a few at a time, reporting per-asset and
 * whole-batch events. Request merges callers asking for the same path into one queued
 * LoadRequestSet. Begin fixes the total used for progress and, only if the loader was idle, starts
 * RequestLoadNext. RequestLoadNext hands sets to AssetManager until the in-flight count reaches
 * concurrentCount, and each OnAssetLoaded callback frees a slot and pulls the next set. When
 * nothing is queued or in flight, TouchCompleted raises CompletedEvent and returns the loader to
 * the idle state, where m_TotalCount is -1.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.App;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
    /// <summary>
    /// 请求队列加载。
    /// </summary>
    public class AssetQueueLoader
    {
        /// <summary>
        /// -1 marks the idle state; otherwise it holds the queue length captured by the last Begin
        /// and is the denominator of percentage.
        /// </summary>
        private int m_TotalCount = -1;
        private int m_ConcurrentCount = 1;
        /// <summary>
        /// Loads handed to AssetManager and not yet reported through OnAssetLoaded; requests whose
        /// handle was 0 are never counted here.
        /// </summary>
        private int m_CurrentConcurrentCount = 0;
        private Queue<LoadRequestSet> m_LoadQueue = new Queue<LoadRequestSet>();

        /// <summary>
        /// 当前的进度，范围0-1。当队列处于未反应状态时返回0。
        /// </summary>
        public float percentage
        {
            get
            {
                if (m_TotalCount == -1) return 0.0f;
                // Sets already dequeued count as done, even while still loading. Example: 4 sets
                // at Begin with 1 still queued gives 1 - 1/4 = 0.75.
                return 1.0f - (float)m_LoadQueue.Count / (float)m_TotalCount;
            }
        }
        /// <summary>
        /// 队列当前文件数量
        /// </summary>
        public int count { get { return m_LoadQueue.Count; } }
        /// <summary>
        /// 队列是否处于未反应状态，所有请求的文件都加载完成后，会处于未反应状态。
        /// </summary>
        public bool isCompleted { get { return m_TotalCount == -1; } }
        /// <summary>
        /// 是否自动重置请求队列。
        /// </summary>
        public bool isAutoReset = true;
        /// <summary>
        /// 并发队列请求数量上限。
        /// </summary>		
        public int concurrentCount
        {
            get { return m_ConcurrentCount; }
            // Values below 1 are raised to 1, so 0 or -3 both give a cap of 1.
            set { m_ConcurrentCount = Mathf.Max(1, value); }
        }

        public event DefaultHandler CompletedEvent;
        public event AssetEventHandler LoadedEvent;
        /// <summary>
        /// Passed to LoadRequestSet.Touch from the extra callback given to AssetManager, while
        /// LoadedEvent is raised directly in OnAssetLoaded.
        /// </summary>
        public event AssetEventHandler ImmeLoadedEvent;

        /// <summary>
        /// 构造一个请求队列。
        /// </summary>
        public AssetQueueLoader()
        {
            // The cap stays at 1 when no AppStarter instance exists.
            DefaultConcurrentCount();
        }
        /// <summary>
        /// 构造一个请求队列。
        /// </summary>
        public AssetQueueLoader(int concurrentCount)
        {
            this.concurrentCount = concurrentCount;
        }
        /// <summary>
        /// 重置队列信息。
        /// </summary>
        public void Reset()
        {
            Reset(true);
        }
        /// <summary>
        /// 重置队列信息。
        /// </summary>
        /// <param name="resetEvent">是否重置事件注册表。</param>
        public void Reset(bool resetEvent)
        {
            // m_CurrentConcurrentCount is not touched here, so it keeps counting loads already
            // handed to AssetManager.
            m_TotalCount = -1;
            m_LoadQueue.Clear();
            if (resetEvent)
            {
                CompletedEvent = null;
                LoadedEvent = null;
                ImmeLoadedEvent = null;
            }
        }
        /// <summary>
        /// 请求加载文件或实例。
        /// </summary>
        /// <param name="filePath">要请求的文件的名称。</param>
        /// <param name="count">要请求的实例数量，范围0-n。0时只加载文件本体，并且不创建实例。</param>
        public void Request(string filePath, int count)
        {
            Request(filePath, count, null, null);
        }
        /// <summary>
        /// 请求加载文件或实例。
        /// </summary>
        /// <param name="filePath">要请求的文件的名称。</param>
        /// <param name="count">要请求的实例数量，范围0-n。0时只加载文件本体，并且不创建实例。</param>
        /// <param name="appendData">附加数据对象。</param>
        public void Request(string filePath, int count, object appendData)
        {
            Request(filePath, count, appendData, null);
        }
        /// <summary>
        /// 请求加载文件或实例。
        /// </summary>
        /// <param name="filePath">要请求的文件的名称。</param>
        /// <param name="count">要请求的实例数量，范围0-n。0时只加载文件本体，并且不创建实例。</param>
        /// <param name="appendData">附加数据对象。</param>
        /// <param name="handler">请求的事件处理函数。</param>
        public void Request(string filePath, int count, object appendData, AssetEventHandler handler)
        {
            // Normalizing first lets spellings that Adjust maps to the same path merge into one
            // set.
            filePath = PathHelper.Adjust(filePath);

            // Only sets still waiting in the queue are merged; once a set is dequeued, a new
            // request for the same path makes a new set and a second load.
            LoadRequestSet queueInfo = GetRequestQueueInfo(filePath);
            if (queueInfo == null)
            {
                queueInfo = new LoadRequestSet(filePath);
                m_LoadQueue.Enqueue(queueInfo);
            }
            // Push records this caller's count, data and handler on the shared set.
            queueInfo.Push(count, appendData, handler);
        }
        /// <summary>
        /// 开始队列处理请求。
        /// </summary>
        public void Begin()
        {
            Begin(null);
        }
        /// <summary>
        /// 开始队列处理请求。
        /// </summary>
        /// <param name="completedHandler">请求结束时间处理函数。</param>
        public void Begin(DefaultHandler completedHandler)
        {
            if (completedHandler != null) CompletedEvent += completedHandler;

            // Read before m_TotalCount is overwritten, because setting it makes isCompleted false.
            bool wasIdle = isCompleted;

            // Calling Begin again while loading only resets the progress base to what is still
            // queued; sets added since are pulled in by OnAssetLoaded as slots free.
            m_TotalCount = m_LoadQueue.Count;
            if (wasIdle)
            {
                // A busy loader keeps pulling sets from OnAssetLoaded, so starting a second pump
                // here would push the in-flight count past concurrentCount.
                RequestLoadNext();
            }
        }
        /// <summary>
        /// 根据全局设置对批量加载数值设置的默认值。
        /// </summary>
        public void DefaultConcurrentCount()
        {
			if (AppStarter.Instance != null)
				concurrentCount = AppStarter.Instance.loadConcurrentCount;
        }
        /// <summary>
        /// 判断是否是从源路径加载的路径。
        /// </summary>
        private bool IsSourceAsset(string filePath)
        {
            string extension = PathHelper.GetExtension(filePath);
            if (CoreUtility.IsSourceAssetByExt(extension))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 开始加载下一个资源。
        /// </summary>
        private void RequestLoadNext()
        {
            while (m_LoadQueue.Count > 0)
            {
                LoadRequestSet queueInfo = m_LoadQueue.Dequeue();
                int requestHandle = 0;
                // Paths whose extension CoreUtility reports as a source asset are loaded without a
                // count; others request queueInfo.count instances.
                if (IsSourceAsset(queueInfo.path))
                {
                    // queueInfo is declared inside the loop, so each lambda keeps its own set.
                    requestHandle = AssetManager.LoadSourceWrapper(queueInfo.path, null, OnAssetLoaded,
                        args => { queueInfo.Touch(args, ImmeLoadedEvent); });
                }
                else
                {
                    requestHandle = AssetManager.LoadObjectWrapper(queueInfo.path, queueInfo.count, null, OnAssetLoaded,
                        args => { queueInfo.Touch(args, ImmeLoadedEvent); });
                }
                // A handle of 0 is taken as a load that did not start; it is skipped without using
                // a slot.
                if (requestHandle == 0)
                {
                    continue;
                }

                m_CurrentConcurrentCount++;
                // Example: with concurrentCount 2 and 3 sets queued, two loads start and one set
                // waits for the first OnAssetLoaded.
                if (m_CurrentConcurrentCount >= concurrentCount) break;
            }
            // Reached with nothing in flight when the queue was empty at Begin or every handle was
            // 0, so completion is raised here instead of from a callback.
            if (m_LoadQueue.Count == 0 && m_CurrentConcurrentCount == 0)
            {
                TouchCompleted();
            }
        }
        /// <summary>
        /// 资源加载成功后的回调函数
        /// </summary>
        private void OnAssetLoaded(AssetEventArgs args)
        {
            if (LoadedEvent != null) LoadedEvent(args);

            // Frees this load's slot before deciding whether to start another or finish.
            m_CurrentConcurrentCount--;
            //请求队列已经处理完毕
            if (m_LoadQueue.Count == 0)
            {
                if (m_CurrentConcurrentCount == 0)
                {
                    // Waits for the last in-flight load to report, not just for the queue to
                    // drain.
                    TouchCompleted();
                }

            }
            else
            {
                RequestLoadNext();
            }
        }
        /// <summary>
        /// 处理请求队列完成后的相关事宜。
        /// </summary>
        private void TouchCompleted()
        {
            // Raised before any reset, so handlers still see the loader's state; with isAutoReset,
            // Reset() then clears every event, including the handler given to Begin.
            if (CompletedEvent != null) CompletedEvent();
            if (isAutoReset)
            {
                Reset();
            }
            else
            {
                // Without auto reset the registered events are kept and only the idle marker is
                // restored.
                m_TotalCount = -1;
            }
        }
        /// <summary>
        /// 获取下一次请求的队列信息。
        /// </summary>
        /// <param name="filePath">文件名称。</param>
        /// <returns>对应当前队列节点的信息。</returns>
        private LoadRequestSet GetRequestQueueInfo(string filePath)
        {
            // Linear scan comparing paths with string ==, which is ordinal and case-sensitive.
            foreach (LoadRequestSet item in m_LoadQueue)
            {
                if (item.path == filePath) return item;
            }
            return null;
        }
    }
}
