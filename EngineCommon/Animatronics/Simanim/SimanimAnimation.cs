/*
 * Runs a layered animation state machine from a SimanimLibrary on Unity's legacy Animation
 * component. Initialize clones the library and its parameters, PostInitialize builds each layer's
 * motion lengths and enters its default state, and OnAnimationSetChanged loads clips into the
 * component and, once post-initialized, replays each layer. Each LateUpdate advances every layer's
 * normalized time, tests the current state's transitions against the parameters and cross-fades
 * clip weights while a transition runs; Update reapplies blend-tree weights for settled layers.
 * Per-layer progress lives in m_StateInfoMap and is mirrored into the base class's current/next
 * state info and transitioning flags. Clip states are found by name through a cache rebuilt
 * whenever the component's clip count changes.
 */
using System.Collections;
using CoreSystem.Basis;
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Assistant;

namespace EngineCommon.Animatronics.Simanim
{
    [System.Serializable]
    public class SimanimAnimation : AnimationBase
    {
        /// <summary> the animation instance </summary>
        [SerializeField, HideInInspector]
        protected Animation animation = null;

        /// <summary>
        /// Condition id meaning no parameter: TestTransition skips such conditions so they never
        /// block a transition, while ExitTime conditions are checked before this test and still
        /// apply.
        /// </summary>
        protected const int invalidId = 0;

        /// <summary>
        /// Set by the first PostInitialize so layer setup runs once; CloneAnimationData also checks
        /// it, rebuilding motion lengths and replaying states only after layer state info exists.
        /// </summary>
        protected bool m_IsPostInit = false;

        /// <summary>Simanim library data </summary>
        [HideInInspector, SerializeField]
        protected SimanimLibrary m_SimanimData = null;

        /// <summary> StateInfo of layer </summary>
        [HideInInspector, SerializeField]
        protected Map<int, SimanimStateInfo> m_StateInfoMap = new Map<int, SimanimStateInfo>();

        /// <summary> parameters data </summary>
        [HideInInspector, SerializeField]
        protected List<ParamData> m_Parameters = new List<ParamData>();

        #region Public Functions

        /// <summary>
        /// Must run before the other members. It binds the target's Animation component, adding one
        /// if absent, and requires the controller to be a SimanimLibrary; a null or wrong-typed
        /// controller logs an error and returns false without this method setting m_IsInit.
        /// </summary>
        public override bool Initialize(GameObject target, object controller, object avatar)
        {
            if (!base.Initialize(target, controller, avatar))
                return false;

            animation = target.GetComponent<Animation>();
            if (ReferenceEquals(animation, null))
                animation = target.AddComponent<Animation>();

            if (controller == null)
            {
                DebugHelper.LogError("Simanim: You must set the simanim library to controller.");
                return false;
            }

            m_SimanimData = controller as SimanimLibrary;
            if (null == m_SimanimData)
            {
                DebugHelper.LogError("Simanim: Controller is not simanim library.");
                return false;
            }

            // m_SimanimData is replaced by a new library that Clone fills from the controller;
            // every later read and write in this class goes through that new object.
            SimanimLibrary temp = new SimanimLibrary();
            temp.Clone(m_SimanimData);
            m_SimanimData = temp;
            // Build parameters
            foreach (var param in m_SimanimData.parameters)
                m_Parameters.Add(new ParamData(param));

            m_IsInit = true;
            // The component stays disabled until OnAnimationSetChanged loads a clip set and turns
            // it back on.
            animation.enabled = false;
            return true;
        }

        /// <summary>
        /// The flag is set before any work, so a repeated call returns at once. Each layer is set
        /// up in list order, which fills m_StateInfoMap and starts its default state.
        /// </summary>
        public override void PostInitialize()
        {
            if (m_IsPostInit)
                return;
            m_IsPostInit = true;

            base.PostInitialize();

            for (int i = 0; i < m_SimanimData.layers.Count; i++)
                SetupLayerData(m_SimanimData.layers[i]);
        }

        /// <summary>
        /// Clearing the init flag and the library makes Update and LateUpdate return early,
        /// GetLayerCount report 0 and the parameter accessors fail CheckSystemValid.
        /// </summary>
        public override bool Shutdown()
        {
            m_IsInit = false;
            animation.enabled = false;
            m_SimanimData = null;

            return true;
        }

        public override void Update()
        {
            if (!IsInit())
                return;
            // Outside a transition, the current state's blend trees follow their parameters.
            for (int i = 0; i < GetLayerCount(); i++)
            {
                SimanimStateInfo stateInfo = null;
                // A single clip just gets weight 1; layers without state info, without a current
                // state, or mid-transition are skipped, since UpdateTransitioning sets weights
                // during a fade.
                if (m_StateInfoMap.TryGetValue(i, out stateInfo) && stateInfo.transition == null && stateInfo.currentState != null)
                    SetMotionWeight(stateInfo.currentState.motion, 1.0f);
            }
        }

        /// <summary>
        /// Each call advances every layer's time, transition tests and cross-fade weights once, in
        /// layer order.
        /// </summary>
        public override void LateUpdate()
        {
            if (!IsInit())
                return;

            for (int i = 0; i < GetLayerCount(); i++)
                UpdateLayer(m_SimanimData.layers[i]);
        }

        /// <summary>
        /// A layer of -1 resets every layer to its default state; any other value resets only that
        /// layer. Afterwards every parameter whose id is not in keepParams is reset through its
        /// value's Reset, while listed ones keep their values, e.g. keepParams {3} leaves parameter
        /// 3 untouched.
        /// </summary>
        public override void Reset(int layer, List<int> keepParams)
        {
            if (layer == -1)
            {
                int count =  GetLayerCount();
                for (int i = 0; i < count; i++)
                {
                    ResetLayer(i);
                }
            }
            else
            {
                ResetLayer(layer);
            }
            // reset params
            foreach (ParamData param in m_Parameters)
            {
                if (!keepParams.Contains(param.id))
                    param.value.Reset();
            }
        }

        /// <summary>
        /// Reports 0 while no library is held, as after Shutdown, which turns every per-layer loop
        /// in this class into a no-op.
        /// </summary>
        public override int GetLayerCount()
        {
            if (null == m_SimanimData)
                return 0;
            return m_SimanimData.layers.Count;
        }

        /// <summary>
        /// True only when the layer is mid-transition and the animation state found under the
        /// current state's name plays the given clip. The current state id comes from the base
        /// class's state info, which UpdateTransitionToState keeps in sync.
        /// </summary>
        public override bool IsTransitionSrc(int layer, AnimationClip clip)
        {
            if (layer >= GetLayerCount() || !m_Transitioning[layer])
                return false;

            AnimationStateInfo info = GetCurrentStateInfo(layer);
            LayerData layerData = m_SimanimData.layers[layer];
            StateData state = layerData.GetState(info.stateId);

            AnimationState anim = GetAnimationState(state.name);
            if (!ReferenceEquals(anim, null) &&
                anim.clip == clip)
                return true;

            return false;
        }

        /// <summary>
        /// On activation each layer's current motion is played again with no fade, restarting its
        /// clips at time 0 with full weight; deactivation does nothing here.
        /// </summary>
        internal override void OnActiveChanged(bool active)
        {
            if (active)
            {
                for (int index = 0; index < GetLayerCount(); index++)
                {
                    SimanimStateInfo stateInfo = null;
                    if (!m_StateInfoMap.TryGetValue(index, out stateInfo))
                        continue;

                    StateData state = stateInfo.currentState;
                    if (state != null)
                        PlayMotion(m_SimanimData.layers[index], state.motion, 0);
                }
            }
        }

        internal override void OnAnimationSetChanged(AnimationClip[] clips)
        {
            // The cache must be emptied here: GetAnimationState rebuilds it only when the clip
            // count changes, so a replacement set of the same size would otherwise resolve to
            // states of removed clips.
            m_CacheClipState.Clear();
            // Clone animations in animation data, it will be found by name
            animation.enabled = false;
            CloneAnimationData(clips);
            // AlwaysAnimate keeps the component evaluating even when its renderers are not
            // visible.
            animation.cullingType = AnimationCullingType.AlwaysAnimate;
            animation.enabled = true;

            base.OnAnimationSetChanged(clips);
        }

        /// <summary> Clone animaion from animation component </summary>
        protected virtual void CloneAnimationData(AnimationClip[] clips)
        {
            if (!IsInit())
                return;

            // The default clip name is saved, and existing clips are gathered into a list before
            // any removal so the component is not changed while it is being enumerated. Then
            // either the old clips are added back (null or empty input) or each non-null given
            // clip is added under its own name, and the default clip is looked up again by name,
            // ending null if the new set lacks it.
            animation.playAutomatically = false;
            string defaultClipName = string.Empty;
            if (null != animation.clip)
                defaultClipName = animation.clip.name;
            animation.clip = null;
            List<AnimationClip> clipList = new List<AnimationClip>();
            foreach (AnimationState state in animation)
                clipList.Add(state.clip);

            // remove old content
            foreach (AnimationClip clip in clipList)
            {
                if (animation.GetClip(clip.name) != null)
                    animation.RemoveClip(clip);
            }

            // if the given clip list is empty, add back the previous clips
            if (null == clips || clips.Length == 0)
            {
                foreach (AnimationClip clip in clipList)
                    animation.AddClip(clip, clip.name);
                animation.clip = animation.GetClip(defaultClipName);
            }
            else  // else add animation clip from specific list
            {
                for (int i = 0; i < clips.Length; i++)
                {
                    // Found out the clip
                    AnimationClip clip = clips[i];
                    if (clip == null)
                        continue;

                    // Attach to animation
                    animation.AddClip(clip, clip.name);
                }
                animation.clip = animation.GetClip(defaultClipName);
            }

            // Before PostInitialize there is no layer state to refresh, so only the clip list
            // changes. After it, motion lengths are recomputed from the new clips and each layer
            // restarts the motion of its next state if mid-transition, else its current state,
            // with a 0.1 fade.
            if (!m_IsPostInit)
                return;
            // Update motion duration
            foreach (LayerData layer in m_SimanimData.layers)
                BuildStateData(layer.stateMachine);

            // Replay current state
            for (int index = 0; index < GetLayerCount(); index++)
            {
                SimanimStateInfo stateInfo = null;
                if (!m_StateInfoMap.TryGetValue(index, out stateInfo))
                    continue;

                if (null == stateInfo || null == stateInfo.currentState)
                    continue;

                LayerData layer = m_SimanimData.layers[index];

                // Update current or next state
                MotionData motion = stateInfo.currentState.motion;
                if (stateInfo.nextState != null)
                    motion = stateInfo.nextState.motion;

                StopMotion(layer, motion);
                PlayMotion(layer, motion, 0.1f);
            }
        }

        /// <summary> Set float parameter </summary>
        public override void SetFloat(int id, float val)
        {
            // Writes every parameter with this id, not only the first. A type mismatch only logs a
            // warning and the float field is still written; an unknown id changes nothing.
            if (!CheckSystemValid()) return;

            for (int index = 0; index < m_Parameters.Count; index++)
            {
                ParamData param = m_Parameters[index];
                if (param.id != id)
                    continue;

                if (param.value.type != ParamType.Float)
                    ParamSetTypeNotEqual();

                param.value.floatValue = val;
            }
        }

        /// <summary> Get float parameter </summary>
        public override float GetFloat(int id)
        {
            // Returns the first parameter with this id; a type mismatch logs a warning but still
            // returns the float field, and an unknown id or an invalid system gives 0.
            if (!CheckSystemValid()) return 0;

            for (int index = 0; index < m_Parameters.Count; index++)
            {
                ParamData param = m_Parameters[index];
                if (param.id != id)
                    continue;

                if (param.value.type != ParamType.Float)
                    ParamGetTypeNotEqual();

                return param.value.floatValue;
            }

            return 0;
        }

        /// <summary> Set bool parameter </summary>
        public override void SetBool(int id, bool val)
        {
            // Same pattern as SetFloat: every matching parameter gets the bool field, and a
            // mismatch only warns.
            if (!CheckSystemValid()) return;

            for (int index = 0; index < m_Parameters.Count; index++)
            {
                ParamData param = m_Parameters[index];
                if (param.id != id)
                    continue;

                if (param.value.type != ParamType.Bool)
                    ParamSetTypeNotEqual();

                param.value.boolValue = val;
            }
        }

        /// <summary> Get bool parameter </summary>
        public override bool GetBool(int id)
        {
            // First match wins; unknown ids and an invalid system give false.
            if (!CheckSystemValid()) return false;

            for (int index = 0; index < m_Parameters.Count; index++)
            {
                ParamData param = m_Parameters[index];
                if (param.id != id)
                    continue;
                if (param.value.type != ParamType.Bool)
                    ParamGetTypeNotEqual();
                return param.value.boolValue;
            }

            return false;
        }

        /// <summary> Set int parameter </summary>
        public override void SetInteger(int id, int val)
        {
            // Same pattern as SetFloat: every matching parameter gets the int field, and a
            // mismatch only warns.
            if (!CheckSystemValid()) return;

            for (int index = 0; index < m_Parameters.Count; index++)
            {
                ParamData param = m_Parameters[index];
                if (param.id != id)
                    continue;

                if (param.value.type != ParamType.Int)
                    ParamSetTypeNotEqual();

                param.value.intValue = val;
            }
        }

        /// <summary> Get int parameter </summary>
        public override int GetInteger(int id)
        {
            // First match wins; unknown ids and an invalid system give 0.
            if (!CheckSystemValid()) return 0;

            for (int index = 0; index < m_Parameters.Count; index++)
            {
                ParamData param = m_Parameters[index];
                if (param.id != id)
                    continue;

                if (param.value.type != ParamType.Int)
                    ParamGetTypeNotEqual();

                return param.value.intValue;
            }

            return 0;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Only warnings: callers carry on with the read or write after calling these.
        /// </summary>
        protected void ParamSetTypeNotEqual()
        {
            DebugHelper.LogWarning("Simanim: Set the object's type does not match");
        }

        protected void ParamGetTypeNotEqual()
        {
            DebugHelper.LogWarning("Simanim: Get the object's type does not match");
        }

        /// <summary> Reset given layer, it will reset layer to default state </summary>
        protected virtual void ResetLayer(int layer)
        {
            // Does nothing for a layer without state info or one already in its default state.
            // Otherwise a running transition is ended first and its target promoted to current,
            // then a zero-duration transition to the default state is built and run through begin
            // and end within this call, so the default motion starts at once, the previous motion
            // is stopped and the layer is left settled with percentage 0.
            SimanimStateInfo stateInfo = null;
            if (!m_StateInfoMap.TryGetValue(layer, out stateInfo))
                return;

            if(stateInfo == null)
                return;

            LayerData layerData = m_SimanimData.layers[layer];

            if (layerData.GetDefaultState().id == stateInfo.currentState.id)
                return;

            // End last transition
            if (stateInfo.transition != null)
            {
                EndTransition(layerData, stateInfo.transition);

                stateInfo.currentState = stateInfo.nextState;
                stateInfo.nextState = null;
                stateInfo.transition = null;
            }

            StateData state = layerData.GetDefaultState();

            // Begin entry transition
            TransitionData entryTransition = new TransitionData();
            entryTransition.duration = 0;
            entryTransition.offset = 0;
            entryTransition.name = state.name;
            entryTransition.nick = state.name;
            entryTransition.srcStateId = stateInfo.currentState.id;
            entryTransition.dstStateId = layerData.defaultStateId;

            // Order matters: the first call makes the source current and the default state pending
            // so EndTransition knows what follows; the final null call promotes the default state
            // and clears the transition and its flag.
            UpdateTransitionToState(layer, stateInfo, entryTransition);
            BeginTransition(layerData, entryTransition);
            EndTransition(layerData, entryTransition);
            UpdateTransitionToState(layer, stateInfo, null);
        }

        /// <summary>
        /// Guards parameter access; both failures log a warning, and callers then return a default
        /// value.
        /// </summary>
        protected virtual bool CheckSystemValid()
        {
            if (!IsInit())
            {
                DebugHelper.LogWarning("Simanim system is not initialized.");
                return false;
            }

            if (m_SimanimData == null)
            {
                DebugHelper.LogWarning("Simanim system do not have controller.");
                return false;
            }

            return true;
        }

        #region Data Format

        /// <summary>
        /// A layer whose defaultStateId is -1 adopts its first non-null state; with no state at all
        /// it logs an error and gets no state info, so UpdateLayer and ResetLayer skip it.
        /// </summary>
        protected virtual bool SetupLayerData(LayerData layer)
        {
            if(layer.defaultStateId == -1)
            {
                DebugHelper.LogWarning("Simanim: No default status, the system will set the first one as the default state.");

                foreach (StateData state in layer.stateMachine.states)
                {
                    if (state != null)
                    {
                        layer.defaultStateId = state.id;
                        break;
                    }
                }

                if(layer.defaultStateId == -1)
                {
                    DebugHelper.LogError("Simanim: No default status, and can not find any state.");
                    return false;
                }
            }

            // Pre-process
            BuildStateData(layer.stateMachine);

            // State info is keyed by the layer's own index field, which UpdateLayer and the other
            // lookups use.
            SimanimStateInfo stateInfo = new SimanimStateInfo();
            stateInfo.currentState = layer.GetDefaultState();
            stateInfo.nextState = null;

            m_StateInfoMap.Add(layer.index, stateInfo);

            // Begin entry transition
            TransitionData entryTransition = new TransitionData();
            // The source id keeps whatever TransitionData starts with. UpdateTransitionToState
            // keeps the default state as current unless that id names another state, makes the
            // default state pending when the ids differ, and BeginTransition plays its motion with
            // no fade; the closing null call settles the layer with no transition, no
            // transitioning flag and no end event.
            entryTransition.duration = 0;
            entryTransition.offset = 0;
            entryTransition.name = "Entry Transition";
            entryTransition.nick = entryTransition.name;
            entryTransition.dstStateId = layer.defaultStateId;

            UpdateTransitionToState(layer.index, stateInfo, entryTransition);
            BeginTransition(layer, entryTransition);
            UpdateTransitionToState(layer, stateInfo, null);

            return true;
        }

        /// <summary> Build state data </summary>
        protected virtual void BuildStateData(StateMachineData stateMachine)
        {
            // Build states
            foreach (StateData stateData in stateMachine.states)
            {
                // Fills motion data from the loaded clips, which is why CloneAnimationData reruns
                // it. A state with no motion or motion id 0 gets new clip data named after the
                // state (null for an empty name); a named plain motion takes length and wrap mode
                // from the clip of that name, or length 0 if none is loaded. Sub state machines
                // are handled recursively after the states.
                if (null != (stateData.motion as BlendTreeData))
                {
                    BuildBlendTree(stateData.motion as BlendTreeData);
                }
                else
                {
                    if (stateData.motion == null || stateData.motion.id == 0)
                    {
                        stateData.motion = CreateClipData(stateData.name, stateData.id);
                    }
                    else
                    {
                        AnimationClip clip = GetAnimationClip(stateData.motion.name);
                        if (null != clip)
                        {
                            ClipData cdata = stateData.motion as ClipData;
                            cdata.length = clip.length;
                            cdata.mode = clip.wrapMode;
                        }
                        else
                        {
                            // A zero length makes the motion skip playing and weighting, and
                            // UpdateState then treats the state as finished at once.
                            stateData.motion.length = 0;
                        }
                    }
                }
            }

            // Build sub state machine
            foreach (StateMachineData stateMachineData in stateMachine.stateMachines)
                BuildStateData(stateMachineData);
        }

        /// <summary>
        /// An empty tree gets one clip named after the tree, with the tree's id and a threshold of
        /// 1, and takes that clip's length. Otherwise each child clip's length is refreshed from
        /// its loaded clip (0 if missing) and the tree's length is raised to the longest child,
        /// nested trees being built first so their lengths count; children of 1.2 s and 0.8 s give
        /// at least 1.2 s.
        /// </summary>
        protected virtual void BuildBlendTree(BlendTreeData blendTree)
        {
            if (blendTree.motions.Count == 0)
            {
                ClipData cdata = CreateClipData(blendTree.name, blendTree.id);
                if (null != cdata)
                {
                    blendTree.motions.Add(cdata, 1);
                    blendTree.length = cdata.length;
                }
            }
            else
            {
                foreach (KeyValuePair<MotionData, float> kvp in blendTree.motions)
                {
                    ClipData cdata = kvp.Key as ClipData;
                    if (cdata != null)
                    {
                        AnimationClip clip = GetAnimationClip(cdata.name);
                        if (null != clip)
                        {
                            cdata.length = clip.length;
                        }
                        else
                        {
                            cdata.length = 0;
                        }
                        if (cdata.length > blendTree.length)
                            blendTree.length = cdata.length;
                    }
                    else
                    {
                        BlendTreeData blendTreeData = kvp.Key as BlendTreeData;
                        BuildBlendTree(blendTreeData);
                        // A tree's length is the longest of its clips and nested trees.
                        if (blendTreeData.length > blendTree.length)
                            blendTree.length = blendTreeData.length;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null or empty name. Otherwise the new data is returned; length and
        /// wrap mode are copied only when a clip of that name is loaded, else they keep ClipData's
        /// defaults.
        /// </summary>
        protected ClipData CreateClipData(string clipName, int id)
        {
            if (ReferenceEquals(clipName, null) || clipName == string.Empty)
                return null;

            ClipData data = new ClipData(clipName, id);

            AnimationClip clip = GetAnimationClip(clipName);
            if (null == clip)
                return data;

            data.length = clip.length;
            data.mode = clip.wrapMode;
            return data;
        }
        #endregion

        #region State logic

        /// <summary>
        /// A transition without a next state, or a next state without a transition, is cleared
        /// first so UpdateState and UpdateTransitioning see a consistent pair. Time and transition
        /// tests run before the cross-fade, so a transition started in UpdateState gets its first
        /// fade step in the same call.
        /// </summary>
        protected void UpdateLayer(LayerData layer)
        {
            SimanimStateInfo stateInfo = null;
            if (!m_StateInfoMap.TryGetValue(layer.index, out stateInfo))
                return;

            if (stateInfo == null)
                return;

            // Update transition state
            if (stateInfo.transition == null || stateInfo.nextState == null)
            {
                stateInfo.transition = null;
                stateInfo.nextState = null;
            }

            UpdateState(layer, stateInfo);

            // Update transiting state
            if (stateInfo.transition != null)
            {
                UpdateTransitioning(layer, stateInfo);
            }
        }

        /// <summary>
        /// The current motion sets the pace, or the next state's if the current one has no length.
        /// E.g. length 2 s, percentage 0.5, deltaTime 0.1: 1.0 s becomes 1.1 s, so percentage 0.55.
        /// Past 1 it wraps straight to 0, dropping the overshoot, and a motion without name or
        /// length counts as finished with percentage 1, which passes any exit-time threshold up to
        /// 1.
        /// </summary>
        protected virtual void UpdateState(LayerData layer, SimanimStateInfo stateInfo)
        {
            StateData state = stateInfo.currentState;
            StateData nextState = stateInfo.nextState;
            MotionData motion = stateInfo.currentState.motion;

            if (motion == null || (motion != null && motion.length == 0))
            {
                if (stateInfo.nextState != null)
                    motion = stateInfo.nextState.motion;
            }

            if (motion != null && motion.name != string.Empty && motion.length != 0)
            {
                float AbsTimePos = stateInfo.percentage * motion.length;
                float AbsNextTimePos = AbsTimePos + Time.deltaTime;
                stateInfo.percentage = AbsNextTimePos / motion.length;
                if (stateInfo.percentage > 1)
                    stateInfo.percentage = 0;
            }
            else
            {
                stateInfo.percentage = 1;
            }
            // Update for current state transition
            if (stateInfo.transition == null)
            {
                // Only the first passing transition in list order is taken, so list order sets
                // priority; a transition with no conditions passes on every test.
                for (int i = 0; i < state.transitions.Count; ++i)
                {
                    TransitionData transition = state.transitions[i];
                    if (TestTransition(transition, stateInfo.percentage))
                    {
                        UpdateTransitionToState(layer.index, stateInfo, transition);
                        BeginTransition(layer, transition);
                        break;
                    }
                }
            }
            // Update for interruption
            else
            {
                // During a transition only the target state's transitions can interrupt. A match
                // ends the running transition, stopping the source motion and raising its end
                // event, and starts the new one, whose source, normally the old target, becomes
                // current; the percentage tested is the one measured on the source's motion.
                if (nextState == null)
                    return;
                // At this time, in transitioning and the next state is not null
                // Test whether we need to interruption transition to another state.
                for (int i = 0; i < nextState.transitions.Count; ++i)
                {
                    TransitionData transition = nextState.transitions[i];
                    if (TestTransition(transition, stateInfo.percentage))
                    {
                        // Disable old transition
                        EndTransition(layer, stateInfo.transition);
                        // Begin transition
                        UpdateTransitionToState(layer, stateInfo, transition);
                        BeginTransition(layer, transition);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fade time is the transition's duration taken as a fraction of the source motion's
        /// length, or the target's if the source has none. E.g. duration 0.25 on a 2 s motion gives
        /// a 0.5 s fade; at transiting 0.4 with deltaTime 0.1, 0.2 s becomes 0.3 s, so transiting
        /// 0.6, source weight 0.4 and target weight 0.6. Reaching 1 ends the transition and
        /// promotes the target.
        /// </summary>
        protected virtual void UpdateTransitioning(LayerData layer, SimanimStateInfo stateInfo)
        {
            if (stateInfo.transition == null || stateInfo.currentState == null || stateInfo.nextState == null)
                return;
            // Get the total length
            float totalLength = 0;
            if (stateInfo.currentState.motion != null)
                totalLength = stateInfo.currentState.motion.length;

            if (totalLength == 0)
            {
                if (stateInfo.nextState != null && stateInfo.nextState.motion != null)
                    totalLength = stateInfo.nextState.motion.length;
            }

            // With neither motion having length the target is promoted at once without setting
            // weights or calling EndTransition, so no end event fires and the source motion is not
            // stopped here.
            if (totalLength == 0)
            {
                stateInfo.percentage = 0;
                stateInfo.transiting = 0;
                stateInfo.currentState = stateInfo.nextState;
                stateInfo.nextState = null;
                stateInfo.transition = null;
            }
            else
            {
                // Last percentage
                float now = 0;

                // Update time
                if (stateInfo.transition.duration != 0)
                {
                    float fadeLength = stateInfo.transition.duration * totalLength;
                    float offset = stateInfo.transiting * fadeLength;
                    offset += Time.deltaTime;
                    now = Mathf.Clamp01(offset / fadeLength);
                }
                else
                {
                    // A zero duration still spans two calls: transiting goes from 0 to 0.999 on
                    // the first, leaving a trace of the source, and reaches 1 on the second.
                    now = Mathf.Clamp01(stateInfo.transiting + 0.999f);
                }
                stateInfo.transiting = now;

                // Update weight
                SetMotionWeight(stateInfo.currentState.motion, 1.0f - now);
                SetMotionWeight(stateInfo.nextState.motion, now);

                // End transition
                if (now >= 1.0f)
                {
                    EndTransition(layer, stateInfo.transition);
                    stateInfo.currentState = stateInfo.nextState;
                    stateInfo.nextState = null;
                    stateInfo.transition = null;
                }

            }
        }

        /// <summary>
        /// Resolves the layer by its position in the library's layer list, then defers to the
        /// LayerData overload.
        /// </summary>
        protected virtual void UpdateTransitionToState(int layer, SimanimStateInfo stateInfo, TransitionData transition)
        {
            UpdateTransitionToState(m_SimanimData.layers[layer], stateInfo, transition);
        }

        /// <summary>
        /// Where a layer's state pointers change. A null transition settles the layer, promoting
        /// the next state only if a transition was running; a non-null one makes its source current
        /// (if that id resolves) and its destination pending. Either way time and fade progress
        /// restart at 0, and the base class's current/next state info and transitioning flag are
        /// rewritten to match, with 0 ids and lengths for absent states.
        /// </summary>
        protected virtual void UpdateTransitionToState(LayerData layer, SimanimStateInfo stateInfo, TransitionData transition)
        {
            // Update current state
            if (transition == null)
            {
                // If we are exiting
                if (stateInfo.transition != null && stateInfo.nextState != null)
                {
                    stateInfo.currentState = stateInfo.nextState;
                    stateInfo.nextState = null;
                }
                else
                {
                    stateInfo.nextState = null;
                    // In other cases, current state and next state are correct
                }
            }
            else
            {
                // Current state always is src state
                StateData state = layer.GetState(transition.srcStateId);
                if (state != null)
                    stateInfo.currentState = state;
                // Update next state
                stateInfo.nextState = null;
                // A self transition leaves nextState null; BeginTransition still restarts the
                // state's motion, and the next UpdateLayer drops the transition because no next
                // state exists.
                if (transition.srcStateId != transition.dstStateId)
                    stateInfo.nextState = layer.GetState(transition.dstStateId);
            }

            // Update Percentage
            stateInfo.percentage = 0f;

            // Update transition
            stateInfo.transiting = 0f;
            stateInfo.transition = transition;

            // Update AnimationInfo
            AnimationStateInfo current = m_CurrentStateInfo[layer.index];
            AnimationStateInfo next = m_NextStateInfo[layer.index];
            
            current.stateId = 0;
            current.unitTime = 0;
            current.loop = false;
            current.length = 0;

            if (stateInfo.currentState != null)
            {
                current.stateId = stateInfo.currentState.id;
                current.unitTime = stateInfo.percentage;
                if (null != stateInfo.currentState.motion)
                {
                    current.loop = stateInfo.currentState.motion.loop;
                    current.length = stateInfo.currentState.motion.length;
                }
            }

            next.stateId = 0;
            next.unitTime = 0;
            next.loop = false;
            next.length = 0;

            if (stateInfo.nextState != null)
            {
                next.stateId = stateInfo.nextState.id;
                next.unitTime = stateInfo.percentage;
                if (null != stateInfo.nextState.motion)
                {
                    next.loop = stateInfo.nextState.motion.loop;
                    next.length = stateInfo.nextState.motion.length;
                }
            }

            // Update Transition state
            m_Transitioning[layer.index] = false;
            if (stateInfo.transition != null)
                m_Transitioning[layer.index] = true;

            // Written back by layer index; unitTime comes from the freshly reset percentage, so it
            // is always 0 here.
            m_CurrentStateInfo[layer.index] = current;
            m_NextStateInfo[layer.index] = next;
        }
        #endregion


        #region Process transition

        /// <summary> Test current transition </summary>
        protected bool TestTransition(TransitionData transition, float percentage)
        {
            // All conditions must hold: the first failing one returns false, and a transition with
            // no conditions returns true. Exit-time conditions compare their threshold with the
            // layer's normalized time, so threshold 0.9 blocks until percentage reaches 0.9.
            // Conditions naming no known parameter are ignored after a warning, as are method and
            // type pairs that make no sense, which only log a warning.
            for (int i = 0; i < transition.conditions.Count; i++)
            {
                ConditionData condition = transition.conditions[i];

                if (condition.method == ConditionMethod.ExitTime)
                {
                    if (condition.threshold > percentage)
                        return false;
                    // process exit time as a condition
                    continue;
                }

                if (condition.id == invalidId)
                    continue;

                ParamData param = null;
                for (int j = 0; j < m_Parameters.Count; j++)
                {
                    ParamData p = m_Parameters[j];
                    if (p.id == condition.id)
                    {
                        param = p;
                        break;
                    }
                }

                if (param == null)
                {
                    DebugHelper.LogWarning("Simanim: Can not found out parameter: " + condition.name);
                    continue;
                }

                switch (param.value.type)
                {
                    case ParamType.Bool:
                        switch (condition.method)
                        {
                            case ConditionMethod.If:
                                if (!param.value.boolValue)
                                    return false;
                                break;
                            case ConditionMethod.IfNot:
                                if (param.value.boolValue)
                                    return false;
                                break;
                            default:
                                DebugHelper.LogWarning("Simanim: Internal error, Bool only use If and IfNot");
                                break;
                        }
                        break;
                    case ParamType.Int:
                        // The cast cuts the threshold to a whole number, e.g. 2.7 becomes 2, so
                        // Greater then passes for 3 but not for 2.
                        int samllInt = (int)condition.threshold;
                        int selfInt = param.value.intValue;
                        switch (condition.method)
                        {
                            case ConditionMethod.Greater:
                                if (!(selfInt > samllInt))
                                    return false;
                                break;
                            case ConditionMethod.Less:
                                if (!(selfInt < samllInt))
                                    return false;
                                break;
                            case ConditionMethod.Equals:
                                if (!(selfInt == samllInt))
                                    return false;
                                break;
                            case ConditionMethod.NotEqual:
                                if (selfInt == samllInt)
                                    return false;
                                break;
                            case ConditionMethod.If:
                            case ConditionMethod.IfNot:
                                DebugHelper.LogWarning("Simanim: Internal error, Int can not use If and IfNot");
                                break;
                        }
                        break;
                    case ParamType.Float:
                        // Float Equals and NotEqual compare exactly, with no tolerance.
                        float samllFloat = condition.threshold;
                        float selfFloat = param.value.floatValue;
                        switch (condition.method)
                        {
                            case ConditionMethod.Greater:
                                if (!(selfFloat > samllFloat))
                                    return false;
                                break;
                            case ConditionMethod.Less:
                                if (!(selfFloat < samllFloat))
                                    return false;
                                break;
                            case ConditionMethod.Equals:
                                if (!(selfFloat == samllFloat))
                                    return false;
                                break;
                            case ConditionMethod.NotEqual:
                                if (selfFloat == samllFloat)
                                    return false;
                                break;
                            case ConditionMethod.If:
                            case ConditionMethod.IfNot:
                                DebugHelper.LogWarning("Simanim: Internal error, Float can not use If and IfNot");
                                break;
                        }
                        break;
                    // Parameter types other than bool, int and float never block a transition.
                    default:
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Marks the layer as transitioning, then, only if the destination state has a motion with
        /// a nonzero id, restarts that motion at full weight and raises the begin event with source
        /// and destination ids. A destination without such a motion raises no begin event. The
        /// visible fade comes from UpdateTransitioning's weights.
        /// </summary>
        protected virtual void BeginTransition(LayerData layer, TransitionData transition)
        {
            m_Transitioning[layer.index] = true;
            StateData state = layer.GetState(transition.dstStateId);

            if (state.motion == null || state.motion.id == 0) return;
            PlayMotion(layer, state.motion, transition.duration);
            TouchBeginTransition(new AnimEventArgs(true, layer.index, transition.srcStateId, transition.dstStateId));
        }

        /// <summary>
        /// Clears the layer's transitioning flag; if the source state has a motion with a nonzero
        /// id it is stopped and the end event raised, otherwise nothing more happens. The source
        /// motion keeps running when the pending next state's motion has the same name, so a
        /// transition between two states sharing a clip does not cut it off.
        /// </summary>
        protected virtual void EndTransition(LayerData layer, TransitionData transition)
        {
            m_Transitioning[layer.index] = false;
            StateData stateSrc = layer.GetState(transition.srcStateId);
            if (stateSrc.motion == null || stateSrc.motion.id == 0)
                return;

            SimanimStateInfo stateInfo = null;
            if (m_StateInfoMap.TryGetValue(layer.index, out stateInfo))
            {
                StateData stateDst = stateInfo.nextState;
                if (stateDst == null || stateSrc.motion.name != stateDst.motion.name)
                    StopMotion(layer, stateSrc.motion);
            }
            else
            {
                StopMotion(layer, stateSrc.motion);
            }
            
            TouchEndTransition(new AnimEventArgs(false, layer.index, transition.srcStateId, transition.dstStateId));
        }


        /// <summary>
        /// Anything that is not clip data is treated as a blend tree, whose leaf clips are all
        /// started.
        /// </summary>
        protected virtual void PlayMotion(LayerData layer, MotionData motion, float fadeLength)
        {
            if (null != motion as ClipData)
                PlayAnimation(layer, motion as ClipData, fadeLength);
            else
                PlayBlendTree(layer, motion as BlendTreeData, fadeLength);
        }

        /// <summary>
        /// Skips motions without a name or length and logs an error when no loaded clip matches.
        /// Looping clips use Loop; others use the clip's wrap mode, with Default turned into
        /// ClampForever so the last frame is held. The state goes on the layer's index, restarts at
        /// time 0 with speed and weight 1, and blends normally on Override layers and additively on
        /// all others.
        /// </summary>
        protected virtual void PlayAnimation(LayerData layer, ClipData clip, float fadeLength)
        {
            if (clip.name == string.Empty) return;

            if (clip.length == 0)
                return;

            AnimationState state = GetAnimationState(clip.name);
            if (ReferenceEquals(state, null))
            {
                DebugHelper.LogError("Simanim: Can not found out animation clip: " + clip.name);
                return;
            }

            state.enabled = true;
            state.wrapMode = WrapMode.Loop;

            if (!clip.loop)
            {
                state.wrapMode = clip.mode;
                if (clip.mode == WrapMode.Default)
                    state.wrapMode = WrapMode.ClampForever;
            }

            state.layer = layer.index;
            state.normalizedTime = 0;
            state.normalizedSpeed = 1;

            state.weight = 1.0f;
            state.speed = 1f;
            state.blendMode = layer.mode == BlendMode.Override ? AnimationBlendMode.Blend : AnimationBlendMode.Additive;
        }

        /// <summary>
        /// Starts every leaf clip, recursing into nested trees; SetMotionWeight later splits the
        /// weight between them.
        /// </summary>
        protected virtual void PlayBlendTree(LayerData layer, BlendTreeData blendTree, float fadeLength)
        {
            foreach (KeyValuePair<MotionData, float> kvp in blendTree.motions)
            {
                ClipData cdata = kvp.Key as ClipData;
                if (cdata != null)
                {
                    PlayAnimation(layer, cdata, fadeLength);
                }
                else
                {
                    BlendTreeData blendTreeData = kvp.Key as BlendTreeData;
                    PlayBlendTree(layer, blendTreeData, fadeLength);
                }
            }
        }


        /// <summary>
        /// Ignores missing motions and id 0, matching the checks in BeginTransition and
        /// EndTransition.
        /// </summary>
        protected virtual void StopMotion(LayerData layer, MotionData motion)
        {
            if (motion == null || motion.id == 0) return;
            if (null != motion as ClipData)
                StopAnimation(layer, motion as ClipData);
            else
                StopBlendTree(layer, motion as BlendTreeData);
        }

        protected virtual void StopAnimation(LayerData layer, ClipData clip)
        {
            // Clips without a name or length were never started by PlayAnimation, so they are
            // skipped here too.
            if (clip.name == string.Empty) return;

            if (clip.length == 0)
                return;

            AnimationState state = GetAnimationState(clip.name);
            if (ReferenceEquals(state, null))
            {
                // At this time, the animation may be recloned.
                return;
            }

            state.enabled = false;
        }

        /// <summary>
        /// Disables every leaf clip of the tree, recursing into nested trees.
        /// </summary>
        protected virtual void StopBlendTree(LayerData layer, BlendTreeData blendTree)
        {
            foreach (KeyValuePair<MotionData, float> kvp in blendTree.motions)
            {
                ClipData cdata = kvp.Key as ClipData;
                if (cdata != null)
                {
                    StopAnimation(layer, cdata);
                }
                else
                {
                    BlendTreeData blendTreeData = kvp.Key as BlendTreeData;
                    StopBlendTree(layer, blendTreeData);
                }
            }
        }

        /// <summary>
        /// Clips get the weight directly. Blend trees blend linearly along the float parameter
        /// whose id is the tree's controller, walking children in order with each child's map value
        /// as its threshold; later steps overwrite earlier weights. E.g. thresholds 0, 1, 2, value
        /// 1.5, weight 1: the first child gets 1, the next step moves it all to the second, and the
        /// third splits 0.5 and 0.5. With ascending thresholds, a value at or below the first
        /// leaves all weight on the first child.
        /// </summary>
        protected virtual void SetMotionWeight(MotionData motion, float weight)
        {
            // Update weight
            if (motion == null || motion.length == 0)
                return;

            if (null != motion as ClipData)
            {
                ClipData clipData = motion as ClipData;
                AnimationState state = GetAnimationState(clipData.name);
                state.weight = weight;
            }
            else
            {
                BlendTreeData blendTreeData = motion as BlendTreeData;
                float value = GetFloat(blendTreeData.controller);

                MotionData lastMotion = null;
                float threshold = 0;

                blendTreeData.motions.Begin();
                while (blendTreeData.motions.Next())
                {
                    if (lastMotion == null)
                    {
                        lastMotion = blendTreeData.motions.Key;
                        threshold = blendTreeData.motions.Value;
                        SetMotionWeight(lastMotion, weight);
                        continue;
                    }

                    if (value <= threshold)
                    {
                        SetMotionWeight(blendTreeData.motions.Key, 0);
                    }
                    else
                    {
                        // len is the gap between this threshold and the previous one; past this
                        // threshold the previous motion gets nothing and this one all the weight.
                        float len = blendTreeData.motions.Value - threshold;
                        float offset = value - threshold;
                        float current = Mathf.Clamp01(offset / len);
                        SetMotionWeight(lastMotion, weight * (1.0f - current));
                        SetMotionWeight(blendTreeData.motions.Key, weight * current);
                    }

                    lastMotion = blendTreeData.motions.Key;
                    threshold = blendTreeData.motions.Value;
                }
            }
        }

        /// <summary>Because, in the animation, Due to extract animation cache into the hash table.
        /// So the original animation GetClip (name) method failure, here, which is the method
        /// of re-encapsulation.</summary>
        protected UnityEngine.AnimationClip GetAnimationClip(string motionName)
        {
            // Returns the clip of the state matched by short or full name, or null when none
            // matches.
            AnimationState state = GetAnimationState(motionName);
            if (ReferenceEquals(state, null))
                return null;
            return state.clip;
        }

        /// <summary>
        /// Pairs a state with its full name and the part after the last '@', e.g. state "Rig@Walk"
        /// gives name "Walk"; a name without '@' is used for both.
        /// </summary>
        private struct ClipStateInfo
        {
            public string name;
            public string fullName;
            public AnimationState state;
            public ClipStateInfo(AnimationState state)
            {
                this.state = state;
                fullName = state.name;

                int index = fullName.LastIndexOf('@');
                if (index >= 0)
                    name = fullName.Substring(index + 1);
                else
                    name = fullName;
            }
        }

        /// <summary>
        /// Rebuilt by GetAnimationState only when its size differs from the component's clip count,
        /// and cleared by OnAnimationSetChanged so a same-sized replacement set is picked up.
        /// </summary>
        private List<ClipStateInfo> m_CacheClipState = new List<ClipStateInfo>();

        /// <summary>
        /// Returns null when the component holds no clips. Otherwise the first cached state whose
        /// short or full name equals motionName wins, so two states sharing a short name resolve to
        /// the earlier one in enumeration order.
        /// </summary>
        protected virtual AnimationState GetAnimationState(string motionName)
        {
            if (animation.GetClipCount() == 0)
                return null;

            if (m_CacheClipState.Count != animation.GetClipCount())
            {
                m_CacheClipState.Clear();

                IEnumerator em = animation.GetEnumerator();
                while (em.MoveNext())
                {
                    AnimationState state = em.Current as AnimationState;
                    m_CacheClipState.Add(new ClipStateInfo(state));
                }
            }

            for (int index = 0; index < m_CacheClipState.Count; index++)
            {
                ClipStateInfo csi = m_CacheClipState[index];
                if (StringHelper.Equals(csi.name, motionName) ||
                    StringHelper.Equals(csi.fullName, motionName))
                    return csi.state;
            }

            return null;
        }
        #endregion
        #endregion
    }
}
