// Stand-in for Unity's AnimationCurve and Keyframe, written for this project's host; not Unity's
// code.
using System;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }

    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
        public int tangentMode;

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
            tangentMode = 0;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];
        public WrapMode preWrapMode = WrapMode.ClampForever;
        public WrapMode postWrapMode = WrapMode.ClampForever;

        /// <summary>
        /// The curve's value at the time: a cubic Hermite between the two keys around it, from
        /// their values and tangents; held at the first and last key outside them, 0 without keys.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0)
                return 0.0f;
            if (time <= keys[0].time)
                return keys[0].value;
            int last = keys.Length - 1;
            if (time >= keys[last].time)
                return keys[last].value;
            int i = 1;
            while (keys[i].time < time)
                ++i;
            Keyframe k0 = keys[i - 1];
            Keyframe k1 = keys[i];
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
                return k0.value;
            float dt = k1.time - k0.time;
            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            return (2.0f * s3 - 3.0f * s2 + 1.0f) * k0.value + (s3 - 2.0f * s2 + s) * dt * k0.outTangent
                + (-2.0f * s3 + 3.0f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
        }
    }
}
