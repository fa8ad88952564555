/*
 * Converts a fixed set of Unity value types, and AnimationCurve, to and from named entries in a
 * SerializationInfo by testing the exact runtime type in a chain of ifs. Each branch in
 * GetObjectData writes keys that the matching branch in SetObjectData reads back, so the key
 * strings and value types must stay identical in both methods. Types outside the list write
 * nothing and read back as null. Bounds stores Vector3 values and AnimationCurve stores a Keyframe
 * array as objects, which the formatter then serializes as objects of their own.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace CoreSystem.Components
{
    internal class UnityStructSurrogate : ISerializationSurrogate
    {
        public static UnityStructSurrogate Default = new UnityStructSurrogate();

        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            if (obj == null)
            {
                // A null object writes no entries at all.
                return;
            }

            var type = obj.GetType();

            if (type == typeof(LayerMask))
            {
                LayerMask layer = (LayerMask)obj;
                // A LayerMask is stored only as its int bit value.
                info.AddValue("layermask", layer.value);

                return;
            }

            if (type == typeof(Bounds))
            {
                Bounds bounds = (Bounds)obj;
                // Bounds is stored as center and size, the same pair its constructor takes when it
                // is read back.
                info.AddValue("bounds.center", bounds.center);
                info.AddValue("bounds.size", bounds.size);

                return;
            }

            if (type == typeof(Color))
            {
                Color color = (Color)obj;
                info.AddValue("color.r", color.r);
                info.AddValue("color.g", color.g);
                info.AddValue("color.b", color.b);
                info.AddValue("color.a", color.a);

                return;
            }

            if (type == typeof(Vector2))
            {
                Vector2 vec2 = (Vector2)obj;
                info.AddValue("vector2.x", vec2.x);
                info.AddValue("vector2.y", vec2.y);

                return;
            }

            if (type == typeof(Vector3))
            {
                Vector3 vec3 = (Vector3)obj;
                info.AddValue("vector3.x", vec3.x);
                info.AddValue("vector3.y", vec3.y);
                info.AddValue("vector3.z", vec3.z);

                return;
            }

            if (type == typeof(Rect))
            {
                Rect rect = (Rect)obj;
                // Rect is stored by its edges rather than by position and size. Example: x 10, y
                // 20, width 30, height 40 writes left 10, right 40, top 20, bottom 60.
                info.AddValue("rect.left", rect.xMin);
                info.AddValue("rect.right", rect.xMax);
                info.AddValue("rect.top", rect.yMin);
                info.AddValue("rect.bottom", rect.yMax);

                return;
            }

            if (type == typeof(Keyframe))
            {
                Keyframe kframe = (Keyframe)obj;
                info.AddValue("keyframe.time", kframe.time);
                info.AddValue("keyframe.value", kframe.value);
                info.AddValue("keyframe.intangent", kframe.inTangent);
                info.AddValue("keyframe.outtangent", kframe.outTangent);
                // tangentMode is stored separately because the four-tangent Keyframe constructor
                // used on read does not take it.
                info.AddValue("keyframe.tangentmode", kframe.tangentMode);

                return;
            }

            if (type == typeof(AnimationCurve))
            {
                AnimationCurve curve = (AnimationCurve)obj;
                // The wrap modes are added as enum values and read back with GetInt32 and a cast,
                // which relies on the formatter converting the enum to an int.
                info.AddValue("animationcurve.prewrapmode", curve.preWrapMode);
                info.AddValue("animationcurve.postwrapmode", curve.postWrapMode);
                // The key array is stored with an explicit Keyframe[] type so that GetValue can
                // request that same type on read.
                info.AddValue("animationcurve.keys", curve.keys, typeof(Keyframe[]));

                return;
            }
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            // obj is only used for its type; each branch builds a fresh value and returns it in
            // place of obj.
            Type type = obj.GetType();

            if (type == typeof(LayerMask))
            {
                LayerMask layer = new LayerMask();
                layer.value = info.GetInt32("layermask");

                return layer;
            }

            if (type == typeof(Bounds))
            {
                Vector3 center = (Vector3)info.GetValue("bounds.center", typeof(Vector3));
                Vector3 size = (Vector3)info.GetValue("bounds.size", typeof(Vector3));
                Bounds bounds = new Bounds(center, size);

                return bounds;
            }

            if (type == typeof(Color))
            {
                float r = info.GetSingle("color.r");
                float g = info.GetSingle("color.g");
                float b = info.GetSingle("color.b");
                float a = info.GetSingle("color.a");
                Color color = new Color(r, g, b, a);

                return color;
            }

            if (type == typeof(Vector2))
            {
                float x = info.GetSingle("vector2.x");
                float y = info.GetSingle("vector2.y");
                Vector2 vec2 = new Vector2(x, y);

                return vec2;
            }

            if (type == typeof(Vector3))
            {
                float x = info.GetSingle("vector3.x");
                float y = info.GetSingle("vector3.y");
                float z = info.GetSingle("vector3.z");
                Vector3 vec3 = new Vector3(x, y, z);

                return vec3;
            }

            if (type == typeof(Rect))
            {
                float left = info.GetSingle("rect.left");
                float right = info.GetSingle("rect.right");
                float top = info.GetSingle("rect.top");
                float bottom = info.GetSingle("rect.bottom");

                // MinMaxRect takes xmin, ymin, xmax, ymax, so top goes in as ymin. Continuing the
                // example, 10, 20, 40, 60 gives back x 10, y 20, width 30, height 40.
                Rect rect = Rect.MinMaxRect(left, top, right, bottom);

                return rect;
            }

            if (type == typeof(Keyframe))
            {
                float time = info.GetSingle("keyframe.time");
                float value = info.GetSingle("keyframe.value");
                float inTangent = info.GetSingle("keyframe.intangent");
                float outTangent = info.GetSingle("keyframe.outtangent");
                int tangentMode = info.GetInt32("keyframe.tangentmode");
                Keyframe keyframe = new Keyframe(time, value, inTangent, outTangent);
                // Set after construction because the constructor has no tangent-mode argument.
                keyframe.tangentMode = tangentMode;

                return keyframe;
            }

            if (type == typeof(AnimationCurve))
            {
                WrapMode preWrapMode = (WrapMode)info.GetInt32("animationcurve.prewrapmode");
                WrapMode postWrapMode = (WrapMode)info.GetInt32("animationcurve.postwrapmode");
                Keyframe[] keyframes = (Keyframe[])info.GetValue("animationcurve.keys", typeof(Keyframe[]));
                AnimationCurve curve = new AnimationCurve();
                // The wrap modes and keys are copied onto a new, empty curve, so nothing from obj
                // carries over.
                curve.preWrapMode = preWrapMode;
                curve.postWrapMode = postWrapMode;
                curve.keys = keyframes;

                return curve;
            }

            // An unrecognised type gives null, matching the branch-less write, which stored
            // nothing for it.
            return null;
        }
    }
}
