/*
 * Drives a character's animation through one of two interchangeable back ends, Simanim or Mecanim,
 * and can switch between them while the game runs. It also turns the back end's per-layer fade,
 * loop and stage notices into this component's public events. Awake disables Unity's built-in
 * Animation and Animator, creates the back end, caches the parameter hashes and initializes the
 * event dispatcher; Start finishes back-end setup, applies the event filter and subscribes to the
 * dispatcher. Each frame, Update rebuilds the back end if the selected mode changed and then
 * advances it, and LateUpdate applies the pose and lets the dispatcher raise events. The typed
 * properties read and write back-end parameters through the cached hashes, so those hashes must be
 * recomputed whenever the back end is replaced.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using EngineCommon.Animatronics;
using EngineCommon.Animatronics.Simanim;
using EngineCommon.Animatronics.Mecanim;

namespace EngineCommon.Components
{
    /// <summary>
    /// 动画组件(把Simanim与Mecanim解决方案封装为组件)
    /// </summary>
    [AddComponentMenu("SylaNo/Components/AnimationComponent")]
    public class AnimationComponent : ComponentBase
    {
        /// <summary>
        /// 动画事件处理器
        /// </summary>
        public event Param1Handler<AnimationEventArgs> BeginEvent = null;
        /// <summary>
        /// 动画事件处理器
        /// </summary>
        public event Param1Handler<AnimationEventArgs> EndEvent = null;
        /// <summary>
        /// 动画事件处理器
        /// </summary>
        public event Param1Handler<AnimationEventArgs> ImmeBeginEvent = null;
        /// <summary>
        /// 动画事件处理器
        /// </summary>
        public event Param1Handler<AnimationEventArgs> ImmeEndEvent = null;
        /// <summary>
        /// 动画事件处理器
        /// </summary>
        public event Param1Handler<AnimationEventArgs> LoopEvent = null;
        /// <summary>
        /// 动画事件处理器
        /// </summary>
        public event Param1Handler<AnimationEventArgs> StateEvent = null;

        /// <summary>
        /// Chooses, per layer, which dispatcher events reach this component; None also stops
        /// LateUpdate and ForceApply from updating the dispatcher at all.
        /// </summary>
        [SerializeField]
        protected EventFilterMode m_EventFilterMode = EventFilterMode.Normal;
        /// <summary>
        /// 动画实现方式
        /// </summary>
        [SerializeField]
        protected AnimationImplement m_AnimImplMode = AnimationImplement.Simanim;
        /// <summary>
        /// 上一次的动画实现方式
        /// </summary>
        [HideInInspector][SerializeField]
        protected AnimationImplement m_LastAnimImplMode = AnimationImplement.Simanim;
        /// <summary>
        /// Its library becomes the Simanim control data; when the asset is null, Simanim is
        /// initialized with null control data.
        /// </summary>
        [SerializeField]
        protected SimanimLibraryAsset m_SimanimLibraryAsset = null;
        /// <summary>
        /// Passed to Initialize only in Mecanim mode; Simanim always receives a null avatar.
        /// </summary>
        [SerializeField]
        protected Avatar m_MacanimAvatar = null;
        /// <summary>
        /// Used as the control data when Mecanim mode is selected.
        /// </summary>
        [SerializeField]
        protected RuntimeAnimatorController m_MacanimController = null;

        /// <summary>
        /// Not serialized because the back end is built at run time, in Awake or in Update after a
        /// mode switch.
        /// </summary>
        [NonSerialized]
        protected AnimationBase m_AnimImpl = null;
        /// <summary>
        /// Created with the component so Awake can initialize it; OnDestroy sets it to null, which
        /// is why LateUpdate and TouchStageEvent check it before use.
        /// </summary>
        protected EventDispatcher m_EventDispatcher = new EventDispatcher();

        /// <summary>
        /// When set, only Skill-layer events are logged, each with its animation id, unit time and
        /// game time.
        /// </summary>
        [SerializeField]
        private bool m_DebugMessage = false;

        #region Simanim/Mecanim 共用参数哈希
        /// <summary>
        /// These hashes stay zero until HashParameters runs after a back end has been created; they
        /// depend on the back end, so a mode switch recomputes them.
        /// </summary>
        protected int m_GroupIdHash = 0;
        protected int m_AnimIdHash = 0;
        protected int m_BlendIdHash = 0;
        protected int m_SpeedHash = 0;
        protected int m_HeightHash = 0;
        protected int m_PitchHash = 0;
        protected int m_RidingHash = 0;
        #endregion

        /// <summary>
        /// Starts a skill only by writing its id into the AnimId parameter; any playback that
        /// follows is driven by the back end.
        /// </summary>
        public void PlaySkill(int animId)
        {
            AnimId = animId;
        }

        public void StopSkill()
        {
            // Zero is the value written here, whereas OnAnimFadeInBegin clears the same parameter
            // to -1.
            AnimId = 0;
        }

        /// <summary>
        /// Runs one back-end Update and LateUpdate step at once, outside Unity's frame loop, so
        /// parameter changes show without waiting a frame; unlike Update, it never checks for a
        /// mode switch.
        /// </summary>
        public void ForceApply()
        {
            if (m_AnimImpl != null && m_AnimImpl.IsInit())
            {
                m_AnimImpl.Update();
                m_AnimImpl.LateUpdate();
            }
            if (m_EventDispatcher != null && m_EventFilterMode != EventFilterMode.None)
            {
                m_EventDispatcher.Update();
            }
        }

        public void ResetAnimation()
        {
            // Forwards -1 as the layer argument to the overload below.
            ResetAnimation(-1);
        }

        public void ResetAnimation(int layer)
        {
            if (m_AnimImpl != null)
            {
                // Does nothing when no back end exists; otherwise passes the layer together with a
                // one-element list holding the GroupId hash.
                m_AnimImpl.Reset(layer, new List<int> { m_GroupIdHash });
            }
        }

        public void ChangeAnimationSet(AnimationClip[] clips)
        {
            // Broadcasts to every ComponentBase on the GameObject, this one included, whose
            // override hands the clips to the back end.
            var cs = gameObject.GetComponents<ComponentBase>();
            foreach (var c in cs)
            {
                c.OnAnimationSetChanged(clips);
            }
        }

        public int GroupId
        {
            // These properties dereference m_AnimImpl without a null check, so they need a back
            // end to have been created first.
            get { return m_AnimImpl.GetInteger(m_GroupIdHash); }
            set { m_AnimImpl.SetInteger(m_GroupIdHash, value); }
        }

        public int AnimId
        {
            get { return m_AnimImpl.GetInteger(m_AnimIdHash); }
            set { m_AnimImpl.SetInteger(m_AnimIdHash, value); }
        }

        public int BlendId
        {
            get { return m_AnimImpl.GetInteger(m_BlendIdHash); }
            set { m_AnimImpl.SetInteger(m_BlendIdHash, value); }
        }

        public float Speed
        {
            get { return m_AnimImpl.GetFloat(m_SpeedHash); }
            set { m_AnimImpl.SetFloat(m_SpeedHash, value); }
        }

        public float Height
        {
            get { return m_AnimImpl.GetFloat(m_HeightHash); }
            set { m_AnimImpl.SetFloat(m_HeightHash, value); }
        }

        public float Pitch
        {
            get { return m_AnimImpl.GetFloat(m_PitchHash); }
            set { m_AnimImpl.SetFloat(m_PitchHash, value); }
        }

        public bool Riding
        {
            get { return m_AnimImpl.GetBool(m_RidingHash); }
            set { m_AnimImpl.SetBool(m_RidingHash, value); }
        }

        public EventFilterMode eventFilterMode
        {
            get { return m_EventFilterMode; }
            set 
            { 
                m_EventFilterMode = value;
                // Pushes the new masks to the dispatcher immediately; setting the serialized field
                // any other way takes effect only when Start calls ApplyFilterMode.
                ApplyFilterMode(value);
            }
        }

        protected override void Awake()
        {
            base.Awake();

            // 关闭系统自带的动画播放功能
            if (animation != null)
            {
                // The built-in players are turned off so that only the back end poses the model.
                animation.enabled = false;
            }
            var animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = false;
            }

            // 创建动画实现
            m_LastAnimImplMode = m_AnimImplMode;
            // On failure, the hashes stay zero and the dispatcher is not initialized; if
            // m_AnimImpl stayed null, Update retries creation on the next frame.
            if (CreateAnimImpl(m_AnimImplMode))
            {
                HashParameters();

                // 初始化动画事件分发器
                m_EventDispatcher.Initialize(m_AnimImpl);
            }
        }

        /// <summary>
        /// Simanim/Mecanim 共用参数哈希: the parameters' hashes, as the current back end computes them.
        /// </summary>
        private void HashParameters()
        {
            // Each name is hashed by the current back end's own StringToHash, so the values can
            // differ between Simanim and Mecanim.
            m_GroupIdHash = m_AnimImpl.StringToHash("GroupId");
            m_AnimIdHash = m_AnimImpl.StringToHash("AnimId");
            m_BlendIdHash = m_AnimImpl.StringToHash("BlendId");
            m_SpeedHash = m_AnimImpl.StringToHash("Speed");
            m_HeightHash = m_AnimImpl.StringToHash("Height");
            m_PitchHash = m_AnimImpl.StringToHash("Pitch");
            m_RidingHash = m_AnimImpl.StringToHash("Riding");
        }

        protected override void Start()
        {
            // 动画实现初始化后处理
            if (m_AnimImpl.IsInit())
            {
                // Gated on IsInit because CreateAnimImpl can leave a back end assigned even when
                // its Initialize failed.
                m_AnimImpl.PostInitialize();
            }

            // 事件过滤设置
            ApplyFilterMode(m_EventFilterMode);

            // 设置集合的动画参数
            m_EventDispatcher.AddCollectParam(m_AnimIdHash, ParamType.Int);
            // AnimId and BlendId are collected so that each dispatched event carries their values
            // as captured by the dispatcher; OnAnimFadeInBegin compares the collected AnimId with
            // the current one.
            m_EventDispatcher.AddCollectParam(m_BlendIdHash, ParamType.Int);

            // 监听事件分发器的事件
            m_EventDispatcher.FadeinBeginEvent += OnAnimFadeInBegin;
            // Update keeps this same dispatcher object across back-end switches, and OnDestroy
            // removes these handlers.
            m_EventDispatcher.FadeinEndEvent += OnAnimFadeInEnd;
            m_EventDispatcher.FadeoutBeginEvent += OnAnimFadeOutBegin;
            m_EventDispatcher.FadeoutEndEvent += OnAnimFadeOutEnd;
            m_EventDispatcher.LoopEvent += OnAnimLoop;
            m_EventDispatcher.StatgEvent += OnAnimStage;
        }

        void Update()
        {
            // 处理动画实现类型变化
            if (m_AnimImpl == null || m_AnimImplMode != m_LastAnimImplMode)
            {
                // 关闭原来的动画实现对象
                if (m_AnimImpl != null)
                {
                    // The old back end is shut down before a new one is created in its place.
                    m_AnimImpl.Shutdown();
                    m_AnimImpl = null;
                }
                // If creation fails, the rest of this frame's work is skipped, including advancing
                // the animation.
                if (!CreateAnimImpl(m_AnimImplMode))
                {
                    return;
                }
                // Order matters: the hashes are recomputed before AddCollectParam uses them, and
                // the dispatcher is re-initialized against the new back end before PostInitialize
                // runs.
                HashParameters();
                m_EventDispatcher.Shutdown();
                m_EventDispatcher.Initialize(m_AnimImpl);
                m_EventDispatcher.AddCollectParam(m_AnimIdHash, ParamType.Int);
                m_EventDispatcher.AddCollectParam(m_BlendIdHash, ParamType.Int);
                m_AnimImpl.PostInitialize();
            }

            // 先刷新当前的动画
            if (m_AnimImpl != null)
            {
                // Advancing here, and posing in LateUpdate, lets other scripts set parameters
                // during their own Update in the same frame.
                m_AnimImpl.Update();
            }
        }

        void LateUpdate()
        {
            // 刷新动画骨骼变换
            if (m_AnimImpl != null)
            {
                // Runs after every script's Update, so the parameters set this frame are reflected
                // in the pose.
                m_AnimImpl.LateUpdate();
            }

            // 处理分发过滤后的动画事件
            if (m_EventDispatcher != null && m_EventFilterMode != EventFilterMode.None)
            {
                // Events are dispatched after the pose is applied, and not at all under the None
                // filter.
                m_EventDispatcher.Update();
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            if (m_AnimImpl != null)
            {
                // Lets the back end react when the component or its GameObject becomes inactive;
                // OnEnable reports the reverse.
                m_AnimImpl.OnActiveChanged(false);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            if (m_AnimImpl != null)
            {
                m_AnimImpl.OnActiveChanged(true);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // 卸载事件分发器
            m_EventDispatcher.FadeinBeginEvent -= OnAnimFadeInBegin;
            m_EventDispatcher.FadeinEndEvent -= OnAnimFadeInEnd;
            m_EventDispatcher.FadeoutBeginEvent -= OnAnimFadeOutBegin;
            m_EventDispatcher.FadeoutEndEvent -= OnAnimFadeOutEnd;
            m_EventDispatcher.LoopEvent -= OnAnimLoop;
            m_EventDispatcher.StatgEvent -= OnAnimStage;
            // Shuts down only after unsubscribing; setting the field to null then makes LateUpdate
            // and TouchStageEvent do nothing.
            m_EventDispatcher.Shutdown();
            m_EventDispatcher = null;

            m_AnimImpl = null;
        }

        /// <summary>
        /// 处理自定义事件
        /// </summary>
        internal void TouchStageEvent(AnimationEvent evt)
        {
            if (m_EventDispatcher != null)
            {
                // Custom animation events go to the dispatcher, which reports them through
                // StatgEvent to OnAnimStage, subject to the layer filter.
                m_EventDispatcher.PushStageEvent(evt);
            }
        }

        #region 动画事件处理器
        protected virtual void OnAnimFadeInBegin(DispatcherEventArgs args)
        {
            if (args.layer == (int)AnimationLayer.Skill)
            {
                ParamValue animId;
                // Clears the parameter when the event has no collected AnimId or when it equals
                // the current one. Example: skill 12 is set and fade-in starts with 12 collected,
                // so AnimId becomes -1; if AnimId had already changed to 15, then 12 does not
                // equal 15 and 15 is kept.
                if (!args.collectParams.TryGetValue(m_AnimIdHash, out animId) || animId.intValue == AnimId)
                {
                    // 这里必须清理掉动画ID哈希参数，否则会造成动画播放后无法重置动画的问题
                    m_AnimImpl.SetInteger(m_AnimIdHash, -1); // 如果设置为 0 可能会和同时进入狩猎状态重复设置动画ID有冲突，所以改为 -1
                }
            }
            // A zero length on the Blend layer resets BlendId to 0.
            if (args.length == 0)
            {
                if (args.layer == (int)AnimationLayer.Blend)
                {
                    m_AnimImpl.SetInteger(m_BlendIdHash, 0);
                }
            }

            if (m_DebugMessage && args.layer == (int)AnimationLayer.Skill)
            {
                var e = CreateEventArgs(args);
                DebugHelper.LogWarning("淡入开始: " + e.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }

            // Mapping: fade-in start raises ImmeBeginEvent, fade-in end raises BeginEvent,
            // fade-out start raises ImmeEndEvent, and fade-out end raises EndEvent.
            if (ImmeBeginEvent != null)
            {
                ImmeBeginEvent(CreateEventArgs(args));
            }
        }

        protected virtual void OnAnimFadeInEnd(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == (int)AnimationLayer.Skill)
            {
                var e = CreateEventArgs(args);
                DebugHelper.LogWarning("淡入结束: " + e.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }

            if (BeginEvent != null)
            {
                // Fires once the fade-in has finished, after ImmeBeginEvent was raised for the
                // same animation.
                BeginEvent(CreateEventArgs(args));
            }
        }

        protected virtual void OnAnimFadeOutBegin(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == (int)AnimationLayer.Skill)
            {
                var e = CreateEventArgs(args);
                DebugHelper.LogWarning("淡出开始: " + e.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }

            if (ImmeEndEvent != null)
            {
                // Fires as soon as the fade-out starts; EndEvent follows when it finishes.
                ImmeEndEvent(CreateEventArgs(args));
            }
        }

        protected virtual void OnAnimFadeOutEnd(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == (int)AnimationLayer.Skill)
            {
                var e = CreateEventArgs(args);
                DebugHelper.LogWarning("淡出结束: " + e.animId + " Unit:" + args.unitTime + " Time:" + Time.time);
            }

            if (EndEvent != null)
            {
                EndEvent(CreateEventArgs(args));
            }
        }

        protected virtual void OnAnimLoop(DispatcherEventArgs args)
        {
            if (LoopEvent != null)
            {
                // Loop events are forwarded without the debug logging used for the other events.
                LoopEvent(CreateEventArgs(args));
            }
        }

        protected virtual void OnAnimStage(DispatcherEventArgs args)
        {
            if (m_DebugMessage && args.layer == (int)AnimationLayer.Skill)
            {
                var e = CreateEventArgs(args);
                DebugHelper.LogWarning("阶段事件: " + e.animId + " Stage:" + args.value.intValue + " Unit:" + args.unitTime + " Time:" + Time.time);
            }

            if (StateEvent != null)
            {
                // Stage events are built with CreateStageEventArgs, whose final flag is true.
                StateEvent(CreateStageEventArgs(args));
            }
        }

        private AnimationEventArgs CreateEventArgs(DispatcherEventArgs args)
        {
            // Builds fresh arguments for each raise from the dispatcher arguments plus the AnimId
            // and BlendId hashes; the false flag marks the event as not a stage event.
            return new AnimationEventArgs(args, m_AnimIdHash, m_BlendIdHash, false);
        }

        private AnimationEventArgs CreateStageEventArgs(DispatcherEventArgs args)
        {
            return new AnimationEventArgs(args, m_AnimIdHash, m_BlendIdHash, true);
        }
        #endregion

        /// <summary>
        /// 创建动画实现对象
        /// </summary>
        private bool CreateAnimImpl(AnimationImplement animImplMode)
        {
            // True only when the mode differs from the last one created; Awake syncs
            // m_LastAnimImplMode first, so the first creation logs no switch message.
            bool reCreate = m_LastAnimImplMode != m_AnimImplMode;
            m_LastAnimImplMode = m_AnimImplMode;
            Avatar avatar = null;
            object ctrlData = null;
            // Both callers reach this point with m_AnimImpl null, so any mode other than the two
            // cases leads to the error log and a false result.
            switch (m_AnimImplMode)
            {
                case AnimationImplement.Simanim:
                    ctrlData = (m_SimanimLibraryAsset != null) ? m_SimanimLibraryAsset.library : null; 
                    m_AnimImpl = new SimanimAnimation();
                    break;
                case AnimationImplement.Mecanim:
                    avatar = m_MacanimAvatar;
                    ctrlData = m_MacanimController;
                    m_AnimImpl = new MecanimAnimation();
                    break;
            }
            if (m_AnimImpl == null)
            {
                DebugHelper.LogError("Animation implement is null, animation will disable.");
                return false;
            }
            // Receives the GameObject, the mode's control data, and the avatar, which is null for
            // Simanim; on failure, m_AnimImpl remains assigned.
            if (!m_AnimImpl.Initialize(gameObject, ctrlData, avatar))
            {
                return false;
            }
            if (reCreate)
            {
                DebugHelper.Log("Switching animation implement success.");
            }

            return true;
        }

        /// <summary>
        /// 应用过滤模式
        /// </summary>
        private void ApplyFilterMode(EventFilterMode eventFilterMode)
        {
            // Stores the mode as well, so the None check in LateUpdate and ForceApply agrees with
            // the masks set below.
            m_EventFilterMode = eventFilterMode;

            // 过滤掩码
            switch (eventFilterMode)
            {
                // None masks every layer; Simple passes only Skill; Normal passes all Skill events
                // and Basis events on Blend; Full passes everything on all three layers.
                case EventFilterMode.None:
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Base, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Skill, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Blend, EventFilterMask.None);
                    break;
                case EventFilterMode.Simple:
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Base, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Skill, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Blend, EventFilterMask.None);
                    break;
                case EventFilterMode.Normal:
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Base, EventFilterMask.None);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Skill, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Blend, EventFilterMask.Basis);
                    break;
                case EventFilterMode.Full:
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Base, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Skill, EventFilterMask.All);
                    m_EventDispatcher.SetLayerEventType((int)AnimationLayer.Blend, EventFilterMask.All);
                    break;
            }
        }

        internal override void OnAnimationSetChanged(AnimationClip[] clips)
        {
            // Reached through ChangeAnimationSet; when the back end is missing or uninitialized,
            // it only logs a warning.
            if (m_AnimImpl != null && m_AnimImpl.IsInit())
            {
                m_AnimImpl.OnAnimationSetChanged(clips);
            }
            else
            {
                DebugHelper.LogWarning("Animation set changed failed, because animation is not initialized.");
            }
        }
    }
}
