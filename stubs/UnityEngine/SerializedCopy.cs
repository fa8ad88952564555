// Part of the stand-in for Unity, written for this project's host; not Unity's code. Copies a
// component's serialized fields the way Instantiate does: public and [SerializeField] fields of
// the game's classes (all fields of the engine's own), values and [Serializable] classes by
// value, references to objects inside the copied tree pointed at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedCopy
    {
        private const int MaxDepth = 7;

        public static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            CopyFields(source, target, map, 0);
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            for (Type type = source.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                bool engineType = type.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engineType && !IsSerialized(field))
                        continue;
                    if (engineType && (field.IsInitOnly || field.IsNotSerialized))
                        continue;
                    field.SetValue(target, CopyValue(field.GetValue(source), map, depth));
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            if (field.IsNotSerialized || field.IsInitOnly || field.IsLiteral)
                return false;
            return field.IsPublic || field.IsDefined(typeof(SerializeField), false);
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null passes through as null here, also for a field whose type is a [Serializable]
            // class. Unity has no null for such fields and gives the clone a new instance.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value;
            Object unityObject = value as Object;
            if (unityObject != null)
            {
                Object mapped;
                return map.TryGetValue(unityObject, out mapped) ? mapped : value;
            }
            if (depth >= MaxDepth)
                return value.GetType().IsValueType ? value : null;
            Type type = value.GetType();
            if (type.IsArray)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; ++i)
                    copy.SetValue(CopyValue(source.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (type.IsValueType)
                return value;
            if (type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            // A field whose type is a class without [Serializable] is set to null here. Unity does
            // not copy such a field, so the clone keeps its own initial value.
            return null;
        }
    }
}
