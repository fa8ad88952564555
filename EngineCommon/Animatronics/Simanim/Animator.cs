/*
 * Declares the serializable data model that describes an animation controller as plain objects:
 * parameters, layers, nested state machines, states with their motions, and transitions with
 * conditions. A SimanimLibrary holds parameters and layers; each LayerData owns one root
 * StateMachineData whose tree of child machines and states is searched depth-first by id. Motions
 * are either single clips or blend trees holding child motions with float values. The Clone
 * methods copy into an already built object: states, machines, layers and motions get new
 * instances, while transitions and parameters are shared with the source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;

namespace EngineCommon.Animatronics.Simanim
{
    [Serializable]
    public abstract class MotionData
    {
        public MotionData(string name, int id)
        {
            m_Name = name;
            this.id = id;
        }

        public string name
        {
            get { return m_Name; }
        }

        public int id = 0;
        public float length = 0f;
        /// <summary>
        /// Abstract so each motion kind decides whether looping is stored or derived.
        /// </summary>
        public abstract bool loop { set; get; }
        public abstract MotionData Clone();

        string m_Name = string.Empty;
    }

    [Serializable]
    public class ClipData : MotionData
    {
        public ClipData(string name, int id) : base(name, id) { }

        /// <summary>
        /// Looping is stored as the wrap mode: setting true gives Loop and setting false gives
        /// ClampForever, so a clip still at the Default mode reads as not looping.
        /// </summary>
        public override bool loop
        {
            get { return mode == WrapMode.Loop; }
            set { mode = value ? WrapMode.Loop : WrapMode.ClampForever; }
        }

        public override MotionData Clone()
        {
            ClipData data = new ClipData(name, id)
            {
                length = this.length,
                mode = this.mode,
            };
            return data;
        }

        public UnityEngine.WrapMode mode = UnityEngine.WrapMode.Default;
    }

    [Serializable]
    public class BlendTreeData : MotionData
    {
        public BlendTreeData(string name, int id) : base(name, id) { }

        /// <summary>
        /// A blend tree loops when any child motion loops, e.g. children (non-looping, looping)
        /// give true; with no children it is false, and assigning a value has no effect.
        /// </summary>
        public override bool loop
        {
            get
            {
                motions.Begin();
                while (motions.Next())
                {
                    if (motions.Key.loop) return true;
                }
                return false;
            }
            set { }
        }

        /// <summary>
        /// Child motions are cloned recursively and re-added with their original float values, so
        /// the copy shares no MotionData with the source; controller and mode are copied as they
        /// are.
        /// </summary>
        public override MotionData Clone()
        {
            BlendTreeData data = new BlendTreeData(name, id)
            {
                length = this.length,
                mode = this.mode,
                controller = this.controller,
            };
            motions.Begin();
            while (motions.Next())
            {
                data.motions.Add(motions.Key.Clone(), motions.Value);
            }
            return data;
        }

        public string controller;
        public int mode = 0;
        /// <summary>
        /// Maps each child motion to a float value that Clone carries over unchanged.
        /// </summary>
        public Map<MotionData, float> motions = new Map<MotionData, float>();
    }

    //编辑器数据类

    [Serializable]
    public class ConditionData
    {
        public int id;
        public string name;
        public float threshold = 0.1f;
        public ConditionMethod method = ConditionMethod.ExitTime;
    }

    [Serializable]
    public class TransitionData
    {
        public string name;
        public string nick;
        public int id = 0;
        public float duration = 0f;
        public float offset = 0f;
        public int srcStateId = 0;
        public int dstStateId = 0;
        public List<ConditionData> conditions = null;
        public TransitionData()
        {
            conditions = new List<ConditionData>();
        }

        /// <summary>
        /// Copies the scalar fields but hands over the same conditions list object, so editing
        /// conditions through either copy affects both.
        /// </summary>
        public TransitionData(TransitionData src)
        {
            name = src.name;
            nick = src.nick;
            duration = src.duration;
            offset = src.offset;
            srcStateId = src.srcStateId;
            dstStateId = src.dstStateId;
            conditions = src.conditions;
        }
    }

    [Serializable]
    public class StateData
    {
        public int id;  //unity animator is not a normal number. IDE make a random number.
        public string name;
        public string uniqueName;
        public StateMachineData parent = null;
        public MotionData motion = null;
        public List<TransitionData> transitions = new List<TransitionData>();
        public StateData(string uniqueName, string name, int id)
        {
            this.id = id;
            this.name = name;
            this.uniqueName = uniqueName;
        }

        public StateData(string uniqueName, string name, int id, StateMachineData parent)
        {
            this.id = id;
            this.uniqueName = uniqueName;
            this.name = name;
            this.parent = parent;
        }

        /// <summary>
        /// Motion is deep-cloned only when src has one, otherwise the current motion stays;
        /// transitions are refilled with the same TransitionData objects, and parent is left as the
        /// constructor set it.
        /// </summary>
        public void Clone(StateData src)
        {
            id = src.id;
            name = src.name;
            uniqueName = src.uniqueName;
            if (src.motion != null)
                motion = src.motion.Clone();
            transitions.Clear();
            transitions.AddRange(src.transitions);
        }
    }

    [Serializable]
    public class StateMachineData
    {
        public int id;  //unity animator is not a normal number. IDE make a random number.
        public string name;
        public string uniqueName;
        public StateMachineData parent = null;
        public List<StateData> states = new List<StateData>();
        public List<StateMachineData> stateMachines = new List<StateMachineData>();
        public StateMachineData()
        {
            name = string.Empty;
            uniqueName = string.Empty;
            id = 0;
        }
        public StateMachineData(string uniqueName, string name, int id)
        {
            this.name = name;
            this.uniqueName = uniqueName;
            this.id = id;
        }

        public StateMachineData(string uniqueName, string name, int id, StateMachineData parent)
        {
            this.uniqueName = uniqueName;
            this.name = name;
            this.parent = parent;
            this.id = id;
        }

        /// <summary>
        /// Searches only this machine's direct states and returns the first with a matching id, or
        /// null.
        /// </summary>
        public StateData GetState(int id)
        {
            for (int i = states.Count, j = 0; j < i; ++j)
            {
                StateData state = states[j];
                if (state.id == id)
                    return state;
            }
            return null;
        }

        /// <summary>
        /// Matches this machine itself first, then only its direct child machines; deeper machines
        /// need RecursiveGetStateMachine.
        /// </summary>
        public StateMachineData GetStateMachine(int id)
        {
            if (this.id == id)
                return this;
            for (int i = stateMachines.Count, j = 0; j < i; ++j)
            {
                StateMachineData stateMachine = stateMachines[j];
                if (stateMachine.id == id)
                    return stateMachine;
            }
            return null;
        }

        /// <summary>
        /// Depth-first: this machine's own states are checked before any child machine, and each
        /// child's whole subtree is searched before the next child, so with duplicate ids the first
        /// match in that order wins.
        /// </summary>
        public StateData RecursiveGetState(int id)
        {
            int i, j;
            i = states.Count;
            for (j = 0; j < i; ++j)
            {
                StateData state = states[j];
                if (state.id == id)
                    return state;
            }

            i = stateMachines.Count;
            for (j = 0; j < i; ++j)
            {
                StateMachineData stateMachine = stateMachines[j];
                StateData state = stateMachine.RecursiveGetState(id);
                if (state != null)
                    return state;
            }
            return null;
        }

        /// <summary>
        /// Returns this machine on a match, otherwise walks child machines in order and returns the
        /// first hit at any depth.
        /// </summary>
        public StateMachineData RecursiveGetStateMachine(int id)
        {
            if (this.id == id)
                return this;
            for (int i = stateMachines.Count, j = 0; j < i; ++j)
            {
                StateMachineData stateMachine = stateMachines[j];
                StateMachineData result = stateMachine.RecursiveGetStateMachine(id);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// An existing direct state is looked up by uniqueName.GetHashCode() rather than by the id
        /// argument; when none matches, a new state is created with the given id, parented to this
        /// machine and appended.
        /// </summary>
        public StateData AddState(string uniqueName, string name, int id)
        {
            StateData state = GetState(uniqueName.GetHashCode());
            if (state != null)
                return state;

            state = new StateData(uniqueName, name, id, this);
            states.Add(state);
            return state;
        }

        /// <summary>
        /// Same pattern for child machines; the lookup also matches this machine itself when its id
        /// equals the name's hash, and then this machine is returned.
        /// </summary>
        public StateMachineData AddStateMachine(string uniqueName, string name, int id)
        {
            StateMachineData stateMachine = GetStateMachine(uniqueName.GetHashCode());
            if (stateMachine != null)
                return stateMachine;

            stateMachine = new StateMachineData(uniqueName, name, id, this);
            stateMachines.Add(stateMachine);
            return stateMachine;
        }

        /// <summary>
        /// Appends deep copies to the existing lists instead of replacing them; child machines are
        /// copied before states, every new node is parented to this machine, and each child
        /// machine's Clone recurses into its own subtree.
        /// </summary>
        public void Clone(StateMachineData src)
        {
            id = src.id;
            name = src.name;
            uniqueName = src.uniqueName;
            int i = src.stateMachines.Count;
            for (int j = 0; j < i; ++j)
            {
                StateMachineData stateMachine = src.stateMachines[j];
                StateMachineData newStateMachine = new StateMachineData(stateMachine.uniqueName, stateMachine.name, stateMachine.id, this);
                newStateMachine.Clone(stateMachine);
                stateMachines.Add(newStateMachine);
            }
            i = src.states.Count;
            for (int j = 0; j < i; ++j)
            {
                StateData state = src.states[j];
                StateData newState = new StateData(state.uniqueName, state.name, state.id, this);
                newState.Clone(state);
                states.Add(newState);
            }
        }
    }

    [Serializable]
    public class LayerData
    {
        public int index;   //layer id
        public string name;
        public BlendMode mode = BlendMode.Override;
        /// <summary>
        /// With the initial -1, GetDefaultState returns null unless some state in the tree has id
        /// -1.
        /// </summary>
        public int defaultStateId = -1;
        public StateMachineData stateMachine = new StateMachineData();
        public LayerData(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Searches the whole layer tree through the root machine's recursive lookup.
        /// </summary>
        public StateData GetState(int id)
        {
            return stateMachine.RecursiveGetState(id);
        }

        public StateMachineData GetStateMachine(int id)
        {
            return stateMachine.RecursiveGetStateMachine(id);
        }

        public StateData GetDefaultState()
        {
            return GetState(defaultStateId);
        }

        /// <summary>
        /// The root machine's Clone appends, so on a layer that already has states the copies end
        /// up alongside them.
        /// </summary>
        public void Clone(LayerData src)
        {
            index = src.index;
            name = src.name;
            mode = src.mode;
            defaultStateId = src.defaultStateId;
            stateMachine.Clone(src.stateMachine);
        }
    }

    [Serializable]
    public class ParamData
    {
        public int id;
        public string name;
        public ParamValue value;
        public ParamData() { }
        /// <summary>
        /// Builds a separate ParamValue via its copy constructor, unlike SimanimLibrary.Clone,
        /// which shares ParamData objects.
        /// </summary>
        public ParamData(ParamData src)
        {
            id = src.id;
            name = src.name;
            value = new ParamValue(src.value);
        }
    }

    [Serializable]
    public class SimanimLibrary
    {
        public List<ParamData> parameters = new List<ParamData>();
        public List<LayerData> layers = new List<LayerData>();

        /// <summary>
        /// Parameters are replaced by the source's ParamData objects themselves, while layers are
        /// rebuilt as new LayerData copies appended after any layers already present.
        /// </summary>
        public void Clone(SimanimLibrary src)
        {
            parameters.Clear();
            parameters.AddRange(src.parameters);
            for (int i = src.layers.Count, j = 0; j < i; ++j)
            {
                LayerData layer = src.layers[j];
                LayerData newLayer = new LayerData(layer.name);
                newLayer.Clone(layer);
                layers.Add(newLayer);
            }
        }
    }
}
