/*
 * Serializes an object by reflecting over its instance fields, public and private, and skips
 * fields marked NonSerialized. Deserializes by writing each stored value back to the field of the
 * same name. SetObjectData reuses the object the formatter supplies unless it is a Unity object
 * that compares equal to null; in that case it builds a new one. GetFields does not return private
 * fields declared on base classes, so those fields are neither written nor restored.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using UnityEngine;

namespace CoreSystem.Components
{
    internal class UnityGeneralSurrogate : ISerializationSurrogate
    {
        public static UnityGeneralSurrogate Default = new UnityGeneralSurrogate();

        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            var type = obj.GetType();
            var fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);

            foreach (var item in fields)
            {
                if (item.IsNotSerialized)
                {
                    continue;
                }
                info.AddValue(item.Name, item.GetValue(obj));
            }
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            var type = obj.GetType();
            object owner = obj;
            if(type.IsSubclassOf(typeof(UnityEngine.Object)))
            {
                // Unity's overloaded == also reports destroyed or native-less objects as null, so
                // such instances are replaced rather than filled.
                if (owner as UnityEngine.Object == null)
                {
                    owner = null;
                }
            }
            if (owner == null)
            {
                // A ScriptableObject has to be made with CreateInstance; any other type needs a
                // public parameterless constructor for Activator.
                if(type.IsSubclassOf(typeof(ScriptableObject)))
                {
                    owner = ScriptableObject.CreateInstance(type);
                }
                else
                {
                    owner = Activator.CreateInstance(type);
                }
            }

            var fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            foreach (var item in fields)
            {
                if (item.IsNotSerialized)
                {
                    continue;
                }

                // SerializationInfo.GetValue throws if the name was never stored, so the fields
                // read must match the fields that were written.
                item.SetValue(owner, info.GetValue(item.Name, item.FieldType));
            }

            return owner;
        }
    }
}
