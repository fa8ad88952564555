// Stand-in for Unity's legacy Animation and Mecanim's Animator, written for this project's host;
// not Unity's code. Nothing is sampled onto bones and no clip time runs by itself: Animation keeps
// its clips as states and which of them play, Animator keeps its settings and parameters.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimationBlendMode
    {
        Blend = 0,
        Additive = 1,
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1,
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2,
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode = WrapMode.Default;
    }

    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public int layer = 0;
        public bool enabled = false;
        public WrapMode wrapMode = WrapMode.Default;
        public float time = 0.0f;
        public float speed = 1.0f;
        public float weight = 0.0f;
        public AnimationBlendMode blendMode = AnimationBlendMode.Blend;

        public float length { get { return clip != null ? clip.length : 0.0f; } }

        public float normalizedTime
        {
            get { return length > 0.0f ? time / length : 0.0f; }
            set { time = value * length; }
        }

        public float normalizedSpeed
        {
            get { return length > 0.0f ? speed / length : 0.0f; }
            set { speed = value * length; }
        }
    }

    public class AnimationEvent
    {
        public int intParameter { get; set; }
        public AnimationState animationState { get; set; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_States = new List<AnimationState>();

        public AnimationClip clip = null;
        public bool playAutomatically = true;
        public AnimationCullingType cullingType = AnimationCullingType.AlwaysAnimate;

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState state in m_States)
                {
                    if (state.enabled)
                        return true;
                }
                return false;
            }
        }

        private AnimationState Find(string name)
        {
            return m_States.Find(s => s.name == name);
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState state = Find(newName);
            if (state == null)
            {
                state = new AnimationState();
                state.name = newName;
                m_States.Add(state);
            }
            state.clip = clip;
            state.wrapMode = clip.wrapMode;
        }

        public void RemoveClip(AnimationClip clip)
        {
            m_States.RemoveAll(s => s.clip == clip);
            if (this.clip == clip)
                this.clip = null;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = Find(name);
            return state != null ? state.clip : null;
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        /// <summary>Starts the named state from its beginning and stops the others of its layer.</summary>
        public bool Play(string animation)
        {
            AnimationState state = Find(animation);
            if (state == null)
                return false;
            foreach (AnimationState other in m_States)
            {
                if (other.layer == state.layer)
                    other.enabled = false;
            }
            state.enabled = true;
            state.time = 0.0f;
            state.weight = 1.0f;
            return true;
        }

        /// <summary>Plays the state now when nothing plays; else it waits for the others, whose time never runs out here.</summary>
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            AnimationState state = Find(animation);
            if (state != null && (queue == QueueMode.PlayNow || !isPlaying))
                Play(animation);
            return state;
        }

        public void Stop()
        {
            foreach (AnimationState state in m_States)
            {
                state.enabled = false;
                state.time = 0.0f;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_States.ToArray().GetEnumerator();
        }
    }

    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2,
    }

    public class Avatar : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        public int nameHash { get; set; }
        public float length { get; set; }
        public bool loop { get; set; }
        public float normalizedTime { get; set; }
    }

    public struct AnimationInfo
    {
        public AnimationClip clip { get; set; }
        public float weight { get; set; }
    }

    /// <summary>
    /// Keeps its settings and parameters. With no state machine evaluated it has no layers and is
    /// never in a transition.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();

        public Avatar avatar = null;
        public RuntimeAnimatorController runtimeAnimatorController = null;
        public AnimatorUpdateMode updateMode = AnimatorUpdateMode.Normal;
        public bool applyRootMotion = false;

        public int layerCount { get { return 0; } }

        /// <summary>The CRC-32 of the name's UTF-8 bytes, as the engine hashes state and parameter names.</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; ++k)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex)
        {
            return new AnimationInfo[0];
        }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        /// <summary>
        /// The weight is ignored here; Unity stores it for the layer.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight)
        {
        }

        /// <summary>
        /// Any id is kept, with or without a controller. In Unity, a parameter the controller does
        /// not define is not set and only gives a warning.
        /// </summary>
        public void SetFloat(int id, float value) { m_Parameters[id] = value; }
        public void SetBool(int id, bool value) { m_Parameters[id] = value; }
        public void SetInteger(int id, int value) { m_Parameters[id] = value; }
        public float GetFloat(int id) { return Get<float>(id); }
        public bool GetBool(int id) { return Get<bool>(id); }
        public int GetInteger(int id) { return Get<int>(id); }

        private T Get<T>(int id)
        {
            object value;
            return m_Parameters.TryGetValue(id, out value) && value is T ? (T)value : default(T);
        }

        /// <summary>Steps the state machine by deltaTime; there is none to step.</summary>
        private void Update(float deltaTime)
        {
        }
    }
}
