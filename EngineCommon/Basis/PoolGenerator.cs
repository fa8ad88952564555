/*
 * Keeps a reusable set of T instances and hands them out and takes them back, instead of creating
 * and destroying them on every use. The instances are copies of a template value, or the objects
 * of a given list or array. Generate returns null until a Build overload has set the template and
 * filled m_ItemPool through BuildPool, which the Capacity and minCapacity setters also use to
 * append more copies later. Generate returns the first free item; when none is free it grows the
 * pool or recycles an item according to growStep, then tries again. Collect and CollectAll mark
 * items free, m_ResidueCount tracks free items across all these paths, and Clear destroys the
 * pooled objects and any template the pool owns. Unity objects are copied with Instantiate and
 * other reference types with RuntimeHelper.CloneInstance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace EngineCommon.Basis
{
    using CoreSystem.Basis;
    using CoreSystem.Assistant;
    using CoreSystem.Utility;

    /// <summary>
    /// PoolGenerator class
    /// Support GameObject/MonoBehaviours/variable
    /// </summary>
    [Serializable]
    public class PoolGenerator<T> where T : class, new()
    {
        /// <summary>
        /// Chooses how Generate grows a full pool: PoolGrowMode.Add grows by the originally built
        /// count, Multiple doubles, Stop recycles handed-out items instead of growing, and any
        /// other value is added to the capacity as a plain count.
        /// </summary>
        public int growStep = 0;

        public object appendData = null;

        /// <summary>
        /// Reports the list's reserved capacity, not its item count, so it can exceed the number of
        /// pooled items when a source collection held nulls.
        /// </summary>
        public int Capacity
        {
            get
            {
                if (m_ItemPool == null)
                {
                    return 0;
                }

                return m_ItemPool.Capacity;
            }
            set
            {
                // Growing needs a template to copy, which only a successful Build provides.
                if (m_TemplateValue == null)
                {
                    DebugHelper.LogException(new NullReferenceException("m_TemplateValue"));
                    return;
                }

                // Only ever grows. Example: a list built from 5 entries with 2 nulls has capacity
                // 5 and 3 items; setting 6 gives target 1, the list capacity becomes 6 and
                // BuildPool(6) appends 3 template copies.
                int val = Math.Max(m_MinCapacity, value);
                int target = val - m_ItemPool.Capacity;
                // Requests at or below the current list capacity, including shrinking ones, are
                // ignored.
                if (target <= 0)
                {
                    return;
                }

                m_ItemPool.Capacity = val;
                BuildPool(val);
            }
        }

        /// <summary>
        /// Number of items not handed out: Build and BuildPool raise it per new item, Generate
        /// lowers it, Collect and CollectAll raise it again, and Clear resets it to 0.
        /// </summary>
        public int ResidueCount
        {
            get
            {
                return m_ResidueCount;
            }
        }

        /// <summary>
        /// Lower bound, 2 by default, that Build and the Capacity setter apply to any requested
        /// size.
        /// </summary>
        public int minCapacity
        {
            get
            {
                return m_MinCapacity;
            }
            set
            {
                m_MinCapacity = value;
                if (m_TemplateValue == null)
                {
                    return;
                }

                // Once a template exists, a raised minimum grows the pool at once; lowering it
                // never shrinks the pool.
                if (Capacity < value)
                {
                    Capacity = value;
                }
            }
        }

        /// <summary>
        /// The value each new pooled item is copied from; null until a Build succeeds, and again
        /// after Clear removes a template the pool copied itself.
        /// </summary>
        public T Template
        {
            get
            {
                return m_TemplateValue;
            }
        }

        /// <summary>
        /// Can called when template was changed
        /// </summary>
        public event Param1Handler<T> TemplateEvent
        {
            // Raised by each Build overload right after the template is set, before any item
            // exists. Subscribing swaps in the combined delegate with CompareExchange and retries
            // when another thread replaced the field between the read and the swap, so concurrent
            // subscriptions are not lost; each event below uses the same loop.
            add
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_TemplateHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Combine(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_TemplateHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
            // Removing a handler that was never added leaves the delegate unchanged.
            remove
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_TemplateHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_TemplateHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
        }

        /// <summary>
        /// Can called when object build completed
        /// </summary>
        public event Param1Handler<T> BuildEvent
        {
            // Raised with each new item made by BuildPool or taken from a collection or array,
            // before the item is counted and stored.
            add
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_BuildHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Combine(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_BuildHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
            remove
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_BuildHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_BuildHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
        }

        /// <summary>
        /// Can called when build/collect was completed
        /// </summary>
        public event Param1Handler<bool> BuildCompletedEvent
        {
            // Raised with false at the end of every BuildPool call, even one that added nothing,
            // and with true after a collection or array of more than one element has been pooled.
            add
            {
                Param1Handler<bool> oldHandler;
                Param1Handler<bool> assumed;
                oldHandler = this.m_BuildCompletedHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<bool> newHandler = (Param1Handler<bool>)Delegate.Combine(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_BuildCompletedHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
            remove
            {
                Param1Handler<bool> oldHandler;
                Param1Handler<bool> assumed;
                oldHandler = this.m_BuildCompletedHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<bool> newHandler = (Param1Handler<bool>)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_BuildCompletedHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
        }

        /// <summary>
        /// Can called when a residue instance be generated
        /// </summary>
        public event Param1Handler<T> GenerateEvent
        {
            // Raised with the item each time Generate hands out a free item, after it has been
            // marked used.
            add
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_GenerateHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Combine(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_GenerateHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
            remove
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_GenerateHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_GenerateHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
        }

        /// <summary>
        /// Can called when a used instance be collected
        /// </summary>
        public event Param1Handler<T> CollectEvent
        {
            // Raised with the item each time Collect or CollectAll marks it free.
            add
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_CollectHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Combine(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_CollectHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
            remove
            {
                Param1Handler<T> oldHandler;
                Param1Handler<T> assumed;
                oldHandler = this.m_CollectHandler;
                do
                {
                    assumed = oldHandler;
                    Param1Handler<T> newHandler = (Param1Handler<T>)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_CollectHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
        }

        /// <summary>
        /// Can called when the excess object will destroy
        /// </summary>
        public event Param1ReturnHandler<T, bool> DestroyEvent
        {
            // A handler returning true tells Destroy it has disposed of the object, so the default
            // destruction is skipped; with several handlers combined, only the last one's return
            // value counts.
            add
            {
                Param1ReturnHandler<T, bool> oldHandler;
                Param1ReturnHandler<T, bool> assumed;
                oldHandler = this.m_DestroyHandler;
                do
                {
                    assumed = oldHandler;
                    Param1ReturnHandler<T, bool> newHandler = (Param1ReturnHandler<T, bool>)Delegate.Combine(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_DestroyHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
            remove
            {
                Param1ReturnHandler<T, bool> oldHandler;
                Param1ReturnHandler<T, bool> assumed;
                oldHandler = this.m_DestroyHandler;
                do
                {
                    assumed = oldHandler;
                    Param1ReturnHandler<T, bool> newHandler = (Param1ReturnHandler<T, bool>)Delegate.Remove(assumed, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref this.m_DestroyHandler, newHandler, assumed);
                }
                while ((object)oldHandler != (object)assumed);
            }
        }

        /// <summary>
        /// Creates an empty pool; nothing can be generated until a Build overload supplies the
        /// template.
        /// </summary>
        public PoolGenerator()
        {
        }

        /// <summary>
        /// Build new pool with a new instance
        /// </summary>
        public bool Build(T value, int capacity)
        {
            // Copies value as the template, so the passed object stays with the caller and Clear
            // destroys only the copy.
            return Build(value, capacity, true);
        }

        /// <summary>
        /// Build new pool from source value
        /// </summary>
        public bool Build(T value, int capacity, bool cloneTemplate)
        {
            // A zero capacity is rejected, but a negative one passes this check and is raised to
            // the minimum below; for example -5 with the default minimum becomes 2.
            if (value == null || capacity == 0)
            {
                DebugHelper.LogException(new ArgumentNullException("value or capacity"));
                return false;
            }

            // 小于最小容量的情况下重置为这个值
            if (capacity < m_MinCapacity)
            {
                capacity = m_MinCapacity;
            }

            // Also serves as the step for PoolGrowMode.Add growth in Generate.
            m_OriginCount = capacity;
            // When false, the pool does not own the template, and Clear leaves it alone.
            m_IsCloneTemplate = cloneTemplate;
            if (cloneTemplate)
            {
                m_TemplateValue = Clone(value);
            }
            else
            {
                m_TemplateValue = value;
            }

            // Template handlers run before the new pool list is created.
            if (m_TemplateHandler != null)
            {
                m_TemplateHandler(Template);
            }

            // BuildPool fills the new empty list with capacity items, raising BuildEvent for each
            // one and BuildCompletedEvent(false) at the end.
            m_ItemPool = new List<PoolItem>(capacity);
            BuildPool(capacity);

            return true;
        }

        /// <summary>
        /// Build new pool from collection
        /// </summary>
        public bool Build(List<T> collection)
        {
            // Only the template is copied; the collection's own non-null objects become the pooled
            // items, so the pool and the caller share them.
            if (collection == null || collection.Count == 0)
            {
                DebugHelper.LogException(new ArgumentNullException("collection"));
                return false;
            }

            // try get valid template
            m_TemplateValue = default(T);
            // The template is a copy of the first non-null element; for [null, a, b] it is a copy
            // of a.
            int i = 0;
            for (; i < collection.Count; i++)
            {
                if (collection[i] != null)
                {
                    m_TemplateValue = Clone(collection[i]);
                    break;
                }
            }

            // An all-null collection leaves no template, so the build fails.
            if (m_TemplateValue == null)
            {
                DebugHelper.LogWarning("Build pool failed, Need at least one valid value.");
                return false;
            }

            // The template is a copy here, so the pool owns it and Clear may destroy it.
            m_IsCloneTemplate = true;
            // Counts null entries too, so Add growth steps by the full collection length.
            m_OriginCount = collection.Count;
            if (m_TemplateHandler != null)
            {
                m_TemplateHandler(Template);
            }

            m_ItemPool = new List<PoolItem>(collection.Count);
            for (i = 0; i < collection.Count; i++)
            {
                // Nulls are skipped, so the pool can hold fewer items than its list capacity.
                if (collection[i] == null)
                {
                    continue;
                }
                
                PoolItem newItem = new PoolItem();
                newItem.used = false;
                newItem.itemObject = collection[i];
                if (m_BuildHandler != null)
                {
                    m_BuildHandler(newItem.itemObject);
                }

                m_ResidueCount++;
                m_ItemPool.Add(newItem);
            }

            // A one-element source is padded through the Capacity setter to at least two items.
            // That appends template copies and raises BuildCompletedEvent(false) instead of true.
            if (collection.Count <= 1)
            {
                m_OriginCount = 2;
                Capacity = 2;
            }
            else
            {
                if (m_BuildCompletedHandler != null)
                {
                    m_BuildCompletedHandler(true);
                }
            }

            return true;
        }

        /// <summary>
        /// Build new pool from array
        /// </summary>
        public bool Build(T[] array)
        {
            // Same steps as the list overload, except that an array with no non-null element fails
            // without logging a warning.
            if (array == null || array.Length == 0)
            {
                DebugHelper.LogException(new ArgumentNullException("collection"));
                return false;
            }

            // try get valid template
            m_TemplateValue = default(T);
            int i = 0;
            for (; i < array.Length; i++)
            {
                if (array[i] != null)
                {
                    m_TemplateValue = Clone(array[i]);
                    break;
                }
            }

            if (m_TemplateValue == null)
            {
                return false;
            }

            m_IsCloneTemplate = true;
            m_OriginCount = array.Length;
            if (m_TemplateHandler != null)
            {
                m_TemplateHandler(Template);
            }

            m_ItemPool = new List<PoolItem>(array.Length);
            for (i = 0; i < array.Length; i++)
            {
                if (array[i] == null)
                {
                    continue;
                }

                PoolItem newItem = new PoolItem();
                newItem.used = false;
                newItem.itemObject = array[i];
                if (m_BuildHandler != null)
                {
                    m_BuildHandler(newItem.itemObject);
                }

                m_ResidueCount++;
                m_ItemPool.Add(newItem);
            }

            if (array.Length <= 1)
            {
                m_OriginCount = 2;
                Capacity = 2;
            }
            else
            {
                if (m_BuildCompletedHandler != null)
                {
                    m_BuildCompletedHandler(true);
                }
            }

            return true;
        }

        /// <summary>
        /// Get object with rebuild pool
        /// </summary>
        public T Generate()
        {
            // Returns null before any successful Build, or after Clear has removed a template the
            // pool copied.
            if (m_TemplateValue == null)
            {
                return default(T);
            }

            // Linear scan, so the lowest-indexed free item is handed out and recently collected
            // low slots are reused first.
            for (int i = 0; i < m_ItemPool.Count; ++i)
            {
                PoolItem item = m_ItemPool[i];
                if (item.used == false)
                {
                    m_ResidueCount--;
                    item.used = true;
                    // rebuild instance
                    if (m_GenerateHandler != null)
                    {
                        m_GenerateHandler(item.itemObject);
                    }

                    return item.itemObject;
                }
            }

            // No item was free: grow or recycle, then retry. Example with 4 items built from
            // capacity 4: Add sets capacity to 8, and Multiple also gives 8.
            if (growStep == (int)PoolGrowMode.Add)
            {
                Capacity += m_OriginCount;
            }
            else if (growStep == (int)PoolGrowMode.Multiple)
            {
                Capacity *= 2;
            }
            else if (growStep == (int)PoolGrowMode.Stop)
            {
                // Recycle mode (-2): force-collect items in round-robin order starting at
                // m_StopIndex, so the oldest handed-out slot is reused instead of growing.
                while (Collect(m_ItemPool[m_StopIndex].itemObject) == false)
                {
                    m_StopIndex++;
                    if (m_StopIndex >= m_ItemPool.Count)
                    {
                        m_StopIndex = 0;
                    }
                }

                // Advance past the slot just reclaimed so the next recycle picks a different item.
                // With 4 items the index cycles 0, 1, 2, 3, 0.
                m_StopIndex++;
                if (m_StopIndex >= m_ItemPool.Count)
                {
                    m_StopIndex = 0;
                }
            }
            else
            {
                Capacity += growStep;
            }

            // Every item was in use before this step, so in Stop mode the reclaimed item is the
            // only free one and the retry hands it back out.
            return Generate();
        }

        /// <summary>
        /// Collect discard object
        /// </summary>
        public bool Collect(T obj)
        {
            // Items are matched by reference, because == on a class-constrained T compares
            // references; the first matching slot is marked free and CollectEvent is raised.
            for (int i = 0; i < m_ItemPool.Count; ++i)
            {
                PoolItem item = m_ItemPool[i];
                if (item.itemObject == obj)
                {
                    m_ResidueCount++;
                    item.used = false;
                    if (m_CollectHandler != null)
                    {
                        m_CollectHandler(item.itemObject);
                    }

                    return true;
                }
            }

            // An object that did not come from this pool is left alone and reported with false.
            return false;
        }

        public void CollectAll()
        {
            // Only handed-out items are counted back and raise CollectEvent; items already free
            // are skipped.
            for (int i = 0; i < m_ItemPool.Count; ++i)
            {
                PoolItem item = m_ItemPool[i];
                if (item.used)
                {
                    m_ResidueCount++;
                    item.used = false;
                    if (m_CollectHandler != null)
                    {
                        m_CollectHandler(item.itemObject);
                    }
                }
            }
        }

        /// <summary>
        /// Traversal instance
        /// </summary>
        public void Foreach(Param2ReturnHandler<T, bool, bool> functor)
        {
            // The functor receives each item and whether it is handed out; returning true stops
            // the walk early.
            for (int i = 0; i < m_ItemPool.Count; ++i)
            {
                PoolItem item = m_ItemPool[i];
                if (functor(item.itemObject, item.used))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Clear all instance
        /// </summary>
        public void Clear()
        {
            // Every pooled object goes through Destroy, so a DestroyEvent handler can take over;
            // non-Unity objects are not disposed of, only dropped from the list below.
            if (m_ItemPool != null)
            {
                for (int i = 0; i < m_ItemPool.Count; ++i)
                {
                    PoolItem item = m_ItemPool[i];
                    if (item.itemObject != null)
                    {
                        Destroy(item.itemObject);
                    }
                }
            }

            // Only a cloned template is owned by the pool. It is destroyed unless it is a Unity
            // asset.
            if (m_IsCloneTemplate && m_TemplateValue != null)
            {
                if (!IsUnityAsset(m_TemplateValue))
                {
                    Destroy(m_TemplateValue);
                }

                m_TemplateValue = null;
            }

            if (m_ItemPool != null)
            {
                m_ItemPool.Clear();
                // With capacity 0, the Capacity property reads 0 after clearing.
                m_ItemPool.Capacity = 0;
            }

            m_ResidueCount = 0;
            // Template, Build and BuildCompleted subscriptions are dropped here, while Generate,
            // Collect and Destroy subscriptions stay attached.
            m_TemplateHandler = null;
            m_BuildHandler = null;
            m_BuildCompletedHandler = null;
        }

        /// <summary>
        /// Copies by kind. For a component the whole GameObject is instantiated and the same
        /// component type on the copy is returned; other Unity objects are instantiated directly; a
        /// value-type instance is returned without copying; everything else goes through
        /// RuntimeHelper.CloneInstance.
        /// </summary>
        protected T Clone(T val)
        {
            Type type = val.GetType();
            if (type == m_UnityObjectType || type.IsSubclassOf(m_UnityObjectType))
            {
                if (type.IsSubclassOf(typeof(Component)))
                {
                    Component comp = val as Component;
                    GameObject newObj = (GameObject)GameObject.Instantiate(comp.gameObject);
                    return newObj.GetComponent(type) as T;
                }
                else
                {
                    return GameObject.Instantiate(val as UnityEngine.Object) as T;
                }
            }
            else if (type.IsValueType)
            {
                return val;
            } 
            else
            {
                return RuntimeHelper.CloneInstance(val) as T;
            }
        }

        /// <summary>
        /// Unless a DestroyEvent handler returned true, Unity objects are destroyed through
        /// CoreUtility.Destroy while playing and CoreUtility.DestroyImmediate otherwise, and other
        /// objects are left as they are.
        /// </summary>
        protected void Destroy(T val)
        {
            if (m_DestroyHandler != null)
            {
                if (m_DestroyHandler(val))
                {
                    return;
                }
            }

            Type type = val.GetType();
            if (type == m_UnityObjectType || type.IsSubclassOf(m_UnityObjectType))
            {
                if (Application.isPlaying)
                {
                    CoreUtility.Destroy(val as UnityEngine.Object);
                }
                else
                {
                    CoreUtility.DestroyImmediate(val as UnityEngine.Object);
                }
            }
        }

        /// <summary>
        /// Appends items from the current count up to capacity, so a capacity at or below the count
        /// adds nothing but still raises BuildCompletedEvent(false). Copies follow the same rules
        /// as Clone, except that a value-type template is stored as the same instance in every
        /// slot.
        /// </summary>
        protected void BuildPool(int capacity)
        {
            Type type = m_TemplateValue.GetType();
            if (type == m_UnityObjectType || type.IsSubclassOf(m_UnityObjectType))
            {
                for (int i = m_ItemPool.Count; i < capacity; ++i)
                {
                    PoolItem item = new PoolItem();
                    item.used = false;
                    if (type.IsSubclassOf(typeof(Component)))
                    {
                        Component comp = m_TemplateValue as Component;
                        GameObject newObj = (GameObject)GameObject.Instantiate(comp.gameObject);
                        item.itemObject = newObj.GetComponent(type) as T;
                    }
                    else
                    {
                        item.itemObject = GameObject.Instantiate(m_TemplateValue as UnityEngine.Object) as T;
                    }

                    if (m_BuildHandler != null)
                    {
                        m_BuildHandler(item.itemObject);
                    }

                    m_ResidueCount++;
                    m_ItemPool.Add(item);
                }
            }
            else if (type.IsValueType)
            {
                for (int i = m_ItemPool.Count; i < capacity; ++i)
                {
                    PoolItem item = new PoolItem();
                    item.used = false;
                    item.itemObject = m_TemplateValue;
                    if (m_BuildHandler != null)
                    {
                        m_BuildHandler(item.itemObject);
                    }

                    m_ResidueCount++;
                    m_ItemPool.Add(item);
                }
            }
            else
            {
                for (int i = m_ItemPool.Count; i < capacity; ++i)
                {
                    PoolItem item = new PoolItem();
                    item.used = false;
                    item.itemObject = RuntimeHelper.CloneInstance(m_TemplateValue) as T;
                    if (m_BuildHandler != null)
                    {
                        m_BuildHandler(item.itemObject);
                    }

                    m_ResidueCount++;
                    m_ItemPool.Add(item);
                }
            }

            if (m_BuildCompletedHandler != null)
            {
                m_BuildCompletedHandler(false);
            }
        }

        /// <summary>
        /// Non-Unity values are never assets. A GameObject is checked directly, while the Transform
        /// and Component branches are chosen by the template's type; Clear passes the template
        /// itself.
        /// </summary>
        protected bool IsUnityAsset(T val)
        {
            Type type = val.GetType();
            if (type != m_UnityObjectType && !type.IsSubclassOf(m_UnityObjectType))
            {
                return false;
            }

            if (val is GameObject)
            {
                return CoreUtility.IsAsset(val as GameObject);
            }
            else if (m_TemplateValue is Transform)
            {
                return CoreUtility.IsAsset(val as Transform);
            }
            else if (m_TemplateValue is Component)
            {
                return CoreUtility.IsAsset((val as Component).gameObject);
            }

            return false;
        }

        protected int m_ResidueCount = 0;

        /// <summary>
        /// This default also applies to pools built before minCapacity is ever set.
        /// </summary>
        protected int m_MinCapacity = 2;

        /// <summary>
        /// Size set by the last Build and used as the Add growth step; -1 until a Build succeeds.
        /// </summary>
        protected int m_OriginCount = -1;

        /// <summary>
        /// Round-robin cursor for Stop-mode recycling; it persists between Generate calls.
        /// </summary>
        protected int m_StopIndex = 0;

        protected bool m_IsCloneTemplate = false;

        protected T m_TemplateValue = null;

        protected List<PoolItem> m_ItemPool = null;

        /// <summary>
        /// Base type that Clone, Destroy, BuildPool and IsUnityAsset use to tell Unity objects from
        /// plain ones.
        /// </summary>
        protected System.Type m_UnityObjectType = typeof(UnityEngine.Object);

        private Param1Handler<T> m_TemplateHandler;

        private Param1Handler<T> m_BuildHandler;

        private Param1Handler<bool> m_BuildCompletedHandler;

        private Param1Handler<T> m_GenerateHandler;

        private Param1Handler<T> m_CollectHandler;

        private Param1ReturnHandler<T, bool> m_DestroyHandler;

        /// <summary>
        /// A class, not a struct, so loops that copy an entry into a local and set used change the
        /// stored entry; with a struct those changes would be lost.
        /// </summary>
        protected class PoolItem
        {
            internal T itemObject;
            internal bool used;
        }
    }
}
