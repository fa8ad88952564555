/*
 * Holds one animation event: its layer, state, normalized time and length, the callback kind, a
 * payload value, its gating conditions and a snapshot of collected parameters. Clone copies
 * another record into this one and reuses the existing value object. Test lets the record fire
 * when no condition is present or when at least one condition passes.
 */
using System;
using System.Collections.Generic;

using CoreSystem.Basis;

namespace EngineCommon.Animatronics
{
    [Serializable]
    public class EventData
    {
		/// <summary>
		/// Marks a record as taken from the dispatcher's pool. Update clears it after dispatch so
		/// the record can be handed out again.
		/// </summary>
		public bool						used			= false;
        public int						layer			= 0;					// 层
        public int						stateId			= 0;					// 状态Id
        public string					stateName		= string.Empty;			// 状态名
        public float					unitTime		= 0f;					// 归一化时间
        public float					length			= 0f;					// 状态长度
        public ParamValue				value			= null;					// 事件值
        public EventMethodType			method			= EventMethodType.Stage;// 回调方法
		public string					customMethod	= string.Empty;			// 自定义回调方法
        public List<EventCondition>		conditions		= new List<EventCondition>();	// 条件
        public Map<int, ParamValue>		collectParams	= new Map<int, ParamValue>();	// 采集参数
    
        public EventData()
        {}
        public EventData(EventData src)
        {
			Clone(src, true);
        }
        /// <summary>
        /// value is copied into the existing ParamValue when there is one, so no new object is
        /// created. When collect is false, collectParams keeps its current contents.
        /// </summary>
        public void Clone(EventData src, bool collect)
        {
            stateId = src.stateId;
            stateName = src.stateName;
            layer = src.layer;
            unitTime = src.unitTime;
            length = src.length;
            method = src.method;
			customMethod= src.customMethod;
            if (src.value == null)
                value = null;
            else if (value == null)
                value = new ParamValue(src.value);
            else
                value.Clone(src.value);
            conditions.Clear();
            // The list itself is this record's own, but the EventCondition objects in it are
            // shared with src.
            conditions.AddRange(src.conditions);
			
			if(!collect) return;
			
			collectParams.Clear();
			foreach(var pair in src.collectParams)
				collectParams.Add(pair.Key, new ParamValue(pair.Value));
        }

        /// <summary>
        /// Conditions are ORed, not ANDed. For example, three conditions where only the second
        /// passes still return true.
        /// </summary>
        public bool Test(AnimationBase animation)
        {
            if (conditions.Count == 0)
                return true;

            foreach (var condition in conditions)
            {
                if (condition.Test(animation))
                    return true;
            }

            return false;
        }
    }
}
