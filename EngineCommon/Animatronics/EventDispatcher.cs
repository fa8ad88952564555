/*
 * Turns animator transitions and clip stage events into typed callbacks. Initialize hooks the
 * animation's transition events and builds per-layer masks and snapshot maps. The transition
 * handlers and PushStageEvent take EventData records from a pool and queue them. Update then fires
 * each queued record through the event that matches its method and returns it to the pool.
 * Registered parameters are sampled into a per-layer current snapshot when a transition begins and
 * copied to a last snapshot when it ends, so fade-out records carry the leaving state's values.
 * Initialize must run before events can be pushed.
 */
using System;
using System.Collections.Generic;

using CoreSystem.Basis;
using CoreSystem.Assistant;

using UnityEngine;

namespace EngineCommon.Animatronics
{
	/// <summary>
	/// value and collectParams refer to objects inside a pooled record. They are reset and reused
	/// once Update releases that record, so handlers should copy anything they need to keep.
	/// </summary>
	public struct DispatcherEventArgs
	{
		/// <summary>
		/// Holds the state id of the record, not a clip or animator index.
		/// </summary>
		public readonly int					anim;
		public readonly int					layer;
		public readonly float				unitTime;
		public readonly float				length;
		public readonly ParamValue			value;
		public readonly Map<int, ParamValue>collectParams;

		public DispatcherEventArgs(int anim, int layer, float time, float length, ParamValue param, Map<int, ParamValue> collectParams)
		{
			this.anim	= anim;
			this.layer	= layer;
			this.unitTime	= time;
			this.length	= length;
			this.value	= param;
			this.collectParams = collectParams;
		}
	}
	
	public class EventDispatcher
	{
		/// <summary>
		/// The pool grows in blocks of this many records.
		/// </summary>
		private const int					defaultPoolCount	= 16;

		public event Param1Handler<DispatcherEventArgs>	FadeinBeginEvent;
		public event Param1Handler<DispatcherEventArgs>	FadeinEndEvent;
		public event Param1Handler<DispatcherEventArgs>	FadeoutBeginEvent;
		public event Param1Handler<DispatcherEventArgs>	FadeoutEndEvent;
		public event Param1Handler<DispatcherEventArgs>	LoopEvent;
		/// <summary>
		/// Receives records whose method is Stage.
		/// </summary>
		public event Param1Handler<DispatcherEventArgs>	StatgEvent;

		protected AnimationBase				m_AnimationImpl		= null;		// 状态机实现指针

		/// <summary>
		/// Holds every record ever allocated and never shrinks. Free records have used set to
		/// false.
		/// </summary>
		protected	List<EventData>			m_EventPool			= new List<EventData>(defaultPoolCount);
		/// <summary>
		/// Holds the records queued since the last Update, in the order they were produced.
		/// </summary>
		protected 	List<EventData>			m_CollectEvents		= new List<EventData>(defaultPoolCount);

		/// <summary>
		/// A per-layer bit mask that starts at 0, so the transition handlers ignore a layer until
		/// SetLayerEventType sets its Basis bit.
		/// </summary>
		protected 	Map<int, int>			m_LayerEventMask	= new Map<int, int>();
		/// <summary>
		/// Per layer, true once an end-of-state stage event has been queued. A transition begin
		/// clears it again.
		/// </summary>
		protected 	Map<int, bool>			m_EndStageTouched	= new Map<int, bool>();
		/// <summary>
		/// Maps each registered parameter id to its type. Every record's collectParams and every
		/// snapshot map hold one entry per key here.
		/// </summary>
		protected 	Map<int, ParamType>		m_CollectParams		= new Map<int, ParamType>();

		/// <summary>
		/// Per-layer snapshot of the state being left. Fade-out records use it.
		/// </summary>
		private		Map<int, Map<int, ParamValue>>	m_LastCollectParams		= new Map<int, Map<int, ParamValue>>();
		/// <summary>
		/// Per-layer snapshot of the state being entered. It is sampled when a transition begins.
		/// </summary>
		private 	Map<int, Map<int, ParamValue>>  m_CurrentCollectParams	= new Map<int, Map<int, ParamValue>>();

        /// <summary>
        /// Returns false with a warning when animation is null, and the dispatcher stays inactive.
        /// </summary>
        public bool Initialize(AnimationBase animation)
		{
			if(animation == null) {
				DebugHelper.LogWarning("Animation event system initialize failed, Animation implement is null, the event system will disable.");
				return false;
			}
            
			m_AnimationImpl = animation;

            m_AnimationImpl.BeginTransitionEvent += OnTransitionBegin;
            m_AnimationImpl.EndTransitionEvent += OnTransitionEnd;

			int layerCount = animation.GetLayerCount();
			for(int i=0; i<layerCount; ++i)
            {
				// A layer kept from an earlier back end keeps its mask and maps.
				if(m_LayerEventMask.ContainsKey(i))
					continue;
				m_LayerEventMask.Add(i, 0);
				m_EndStageTouched.Add(i, false);

				m_LastCollectParams.Add(i, new Map<int, ParamValue>());
				m_CurrentCollectParams.Add(i, new Map<int, ParamValue>());
            }
			// Taking one record and releasing it straight away makes the pool allocate its first
			// block of 16 during initialization.
			EventData edTemp = this.CreateEventData();
			edTemp.used = false;
			
			return true;
        }
        public virtual void Shutdown()
        {
			if(m_AnimationImpl != null) {
				m_AnimationImpl.BeginTransitionEvent -= OnTransitionBegin;
				m_AnimationImpl.EndTransitionEvent -= OnTransitionEnd;
			}
        }

        /// <summary>
        /// The Count is re-read on every pass, so records pushed from inside a callback are
        /// dispatched in this same Update. Records are released only after every callback has run.
        /// </summary>
        public virtual void Update()
		{
			if(m_AnimationImpl == null)
				return;
			
			for(int i=0; i<m_CollectEvents.Count; ++i)
				TouchEvent( m_CollectEvents[i] );
			
			for(int i=0; i<m_CollectEvents.Count; ++i)
				m_CollectEvents[i].used = false;
			
			m_CollectEvents.Clear();
		}
        /// <summary>
        /// Calls made before Initialize are ignored.
        /// </summary>
        public void SetLayerEventType(int layer, EventFilterMask mask)
		{
			if(m_AnimationImpl == null)
				return;

			m_LayerEventMask[layer] = (int)mask;
		}
        /// <summary>
        /// A duplicate id is ignored. A new id rebuilds the maps of all pooled records and both
        /// snapshot maps, which resets every value already in them, including records still queued.
        /// </summary>
        public void AddCollectParam(int paramId, ParamType type)
		{
			if(!m_CollectParams.ContainsKey(paramId)) {
				m_CollectParams.Add(paramId, type);
			
				foreach(var evt in m_EventPool)
					ReallocCollectParams(evt.collectParams);
			
				foreach(var pair in m_LastCollectParams)
					ReallocCollectParams(pair.Value);
			
				foreach(var pair in m_CurrentCollectParams)
					ReallocCollectParams(pair.Value);
			}
		}

        /// <summary>
        /// Clips that belong to a transition's source state are skipped. An intParameter of -1
        /// marks the end of a state, and only the first one per layer is queued until the next
        /// transition begins.
        /// </summary>
        public void PushStageEvent(AnimationEvent evt)
        {
			if(m_AnimationImpl.IsTransitionSrc(evt.animationState.layer, evt.animationState.clip))
				return;

			int layer = evt.animationState.layer;
			if( evt.intParameter == -1 ) {		// 退出状态机使用特殊标记
				if( m_EndStageTouched[layer] )
					return;					// 不能重复触发，不能多次
				
				m_EndStageTouched[layer] = true;
			}
			
			AnimationStateInfo stateInfo = m_AnimationImpl.GetCurrentStateInfo(layer);
			EventData evtd = MakeDefaultEventData(stateInfo, layer, EventMethodType.Stage);
			
			// value keeps type Float with floatValue set to the normalized time. Its intValue
			// carries the clip's int parameter.
			evtd.value.intValue = evt.intParameter;
			evtd.length = stateInfo.length;
			evtd.unitTime = stateInfo.unitTime;
			// Stage records carry the current state's snapshot.
			CloneCollectParams(m_CurrentCollectParams[layer], evtd.collectParams);
			
			m_CollectEvents.Add(evtd);
        }

		/// <summary>
		/// A method other than the six listed, or an event with no subscriber, dispatches nothing.
		/// </summary>
		protected void TouchEvent(EventData e)
		{
			var args = CreateDispatcherEventArgs(e);
			
			switch(e.method)
			{// 全面支持回调方法类型
			case EventMethodType.FadeinBegin:
				if( FadeinBeginEvent != null )
					FadeinBeginEvent( args );
				break;
				
			case EventMethodType.FadeinEnd:
				if( FadeinEndEvent != null )
					FadeinEndEvent( args );
				break;
				
			case EventMethodType.FadeoutBegin:
				if( FadeoutBeginEvent != null )
					FadeoutBeginEvent( args );
				break;
				
			case EventMethodType.FadeoutEnd:
				if( FadeoutEndEvent != null )
					FadeoutEndEvent( args );
				break;
				
			case EventMethodType.Loop:
				if( LoopEvent != null )
					LoopEvent( args );
				break;
				
			case EventMethodType.Stage:
				if( StatgEvent != null )
					StatgEvent( args );
				break;
			}
		}
		
		/// <summary>
		/// Queues a synthetic end-of-state stage record with intValue -1 for a state whose clip did
		/// not push one.
		/// </summary>
		private void TouchEndStageEvent(int layer, AnimationStateInfo stateInfo)
		{
			EventData evtd = MakeDefaultEventData(stateInfo, layer, EventMethodType.Stage);
			
			evtd.value.intValue = -1;
			evtd.length = stateInfo.length;
			evtd.unitTime = stateInfo.unitTime;
			CloneCollectParams(m_CurrentCollectParams[layer], evtd.collectParams);
			
			m_CollectEvents.Add(evtd);
		}
		/// <summary>
		/// Begin notices whose source or destination ids differ from the current and next state
		/// infos are dropped. Records are queued in this order: end stage, fade-out begin, fade-in
		/// begin.
		/// </summary>
		private void OnTransitionBegin(AnimationBase.AnimEventArgs args)
		{
			int layer = args.layer;
			// The end handler also tests the Basis bit, so a single flag gates both
			// begin and end events.
			if((m_LayerEventMask[layer] & (int)EventFilterMask.Basis) == 0)
				return;
			
			AnimationStateInfo stateCInfo = m_AnimationImpl.GetCurrentStateInfo(layer);
			AnimationStateInfo statenNInfo = m_AnimationImpl.GetNextStateInfo(layer);
			if(args.srcStateId != stateCInfo.stateId || args.dstStateId != statenNInfo.stateId)
				return;
			
			if(!m_EndStageTouched[layer])
				TouchEndStageEvent(layer, stateCInfo);
			
			// Cleared here so the state being entered can fire its own end-of-state event.
			m_EndStageTouched[layer] = false;
			
			EventData evtd = MakeDefaultEventData(stateCInfo, layer, EventMethodType.FadeoutBegin);
			CloneCollectParams(m_LastCollectParams[layer], evtd.collectParams);
			m_CollectEvents.Add(evtd);
			
			evtd = MakeDefaultEventData( statenNInfo, layer, EventMethodType.FadeinBegin);
			// Samples the live animator parameters into both the fade-in record and the layer's
			// current snapshot.
			RetrieveCollectParams(evtd.collectParams);
			RetrieveCollectParams(m_CurrentCollectParams[layer]);
			
			// When the next state has zero length, both the record and the snapshot are set back
			// to default values.
			if(statenNInfo.length == 0f) {
				ResetCollectParams(evtd.collectParams);
				ResetCollectParams(m_CurrentCollectParams[layer]);
			}
			
			m_CollectEvents.Add(evtd);
		}
        /// <summary>
        /// This handler does not check state ids. Fade-out end carries the last snapshot and
        /// fade-in end carries the current one. The final copy makes the next transition's fade-out
        /// records describe the state just entered.
        /// </summary>
        private void OnTransitionEnd(AnimationBase.AnimEventArgs args)
		{
			int layer = args.layer;
			
			if((m_LayerEventMask[layer] & (int)EventFilterMask.Basis) == 0)
				return;
			
			AnimationStateInfo stateCInfo = m_AnimationImpl.GetCurrentStateInfo(layer);
			AnimationStateInfo statenNInfo = m_AnimationImpl.GetNextStateInfo(layer);
			
			EventData evtd = MakeDefaultEventData(stateCInfo, layer, EventMethodType.FadeoutEnd);
			CloneCollectParams(m_LastCollectParams[layer], evtd.collectParams);
			m_CollectEvents.Add(evtd);
			
			evtd = MakeDefaultEventData(statenNInfo, layer, EventMethodType.FadeinEnd);
			CloneCollectParams(m_CurrentCollectParams[layer], evtd.collectParams);
			m_CollectEvents.Add(evtd);
			
			CloneCollectParams(m_CurrentCollectParams[layer], m_LastCollectParams[layer]);
		}
	
		protected	DispatcherEventArgs	CreateDispatcherEventArgs(EventData e)
		{
			return new DispatcherEventArgs(e.stateId, e.layer, e.unitTime, e.length, e.value, e.collectParams);
		}
		
		/// <summary>
		/// Only the type and floatValue of value are set here. Its other fields keep whatever the
		/// pooled record last held.
		/// </summary>
		protected EventData MakeDefaultEventData(AnimationStateInfo stateInfo, int layer, EventMethodType method)
		{
			EventData edRet = this.CreateEventData();
			
			edRet.layer = layer;
			edRet.stateId = stateInfo.stateId;
			edRet.length = stateInfo.length;
			edRet.unitTime = stateInfo.unitTime;
			edRet.method = method;
			edRet.value.InternalSetType(ParamType.Float);
			edRet.value.floatValue = stateInfo.unitTime;
			
			return edRet;
		}
		
        /// <summary>
        /// Returns the first free record with its conditions cleared. Its collectParams is rebuilt
        /// if the key count no longer matches, otherwise it is reset. When every record is used, a
        /// block of 16 is added. For example, with 16 records all in use, the pool grows to 32, the
        /// record at index 31 is returned, and records 16 to 30 stay free.
        /// </summary>
        protected EventData CreateEventData()
		{
			int count = m_EventPool.Count;
			
			for(int i=0; i<count; ++i)
			{
				var ret = m_EventPool[i];
				if(!ret.used)
				{
					ret.conditions.Clear();
					if(ret.collectParams.Count != m_CollectParams.Count)
						ReallocCollectParams(ret.collectParams);
					else
						ResetCollectParams(ret.collectParams);
					ret.used = true;
					return ret;
				}
			}

			//-- 没找到进行分配操作
			for(int i=0; i<defaultPoolCount; ++i)
			{
				var ret = new EventData();
				
				foreach(var coll in m_CollectParams)
					ret.collectParams.Add(coll.Key, new ParamValue(coll.Value, null));
				
				ret.value = new ParamValue(ParamType.Float, 0F);
				
				m_EventPool.Add(ret);
			}
			
			var retFinal = m_EventPool[m_EventPool.Count-1];
			retFinal.conditions.Clear();
			retFinal.used = true;
			return retFinal;
		}
	
		/// <summary>
		/// Walks dest's keys and looks each one up in src, so src must contain every key in dest.
		/// Maps built from m_CollectParams meet this.
		/// </summary>
		private void CloneCollectParams(Map<int, ParamValue> src, Map<int, ParamValue> dest)
		{
			dest.Begin();
			while(dest.Next())
				dest.Value.Clone(src[dest.Key]);
		}
		
		private void ResetCollectParams(Map<int, ParamValue> coll)
		{
			coll.Begin();
			while( coll.Next() )
				coll.Value.Reset();
		}
		
		/// <summary>
		/// Rebuilds the map from the registered ids and types, with every value at its default.
		/// </summary>
		private void ReallocCollectParams(Map<int, ParamValue> coll)
		{
			coll.Clear();
			
			foreach(var pair in m_CollectParams)
			{
				var paramValue = new ParamValue(pair.Value, null);
				paramValue.Reset();
				coll.Add(pair.Key, paramValue);
			}
		}
		
		/// <summary>
		/// Reads each Bool, Int or Float entry from the animator by its key id. Entries of any
		/// other type are left untouched.
		/// </summary>
		private void RetrieveCollectParams(Map<int, ParamValue> src)
		{
			src.Begin();
			
			while(src.Next())
			{
				switch(src.Value.type)
				{
				case ParamType.Bool:
					src.Value.boolValue = m_AnimationImpl.GetBool(src.Key);
					break;
					
				case ParamType.Int:
					src.Value.intValue = m_AnimationImpl.GetInteger(src.Key);
					break;
					
				case ParamType.Float:
					src.Value.floatValue = m_AnimationImpl.GetFloat(src.Key);
					break;
				}
			}
		}
	}
}
