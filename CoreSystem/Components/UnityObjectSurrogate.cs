/*
 * Turns Unity object references into integer indices into the unityObjects list held by the
 * SerializedField, so the serialized graph stores only "_objectindex". On write, the static
 * Selector can swap the object first; null writes -1, an object already in the list reuses its
 * index, and any other object is appended. On read, an index outside the list gives null, and
 * SerializedComponent or SerializedAsset entries are expanded through Deserialize. Reading needs
 * the same list contents the write produced, or the indices point to the wrong objects.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace CoreSystem.Components
{
    public class UnityObjectSurrogate : ISerializationSurrogate
    {
        private SerializedField m_SerializedField = null;

        public UnityObjectSurrogate(SerializedField serializedMemory)
        {
            m_SerializedField = serializedMemory;
        }

        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            var unityObject = obj as UnityEngine.Object;
            // Unity's == overload also treats a destroyed object as null, so it too is written as
            // -1.
            if (unityObject == null)
            {
                info.AddValue("_objectindex", -1);
            }
            else
            {
                if (Selector != null)
                {
                    unityObject = Selector(unityObject);
                }
                // Example: with the list [A, B], writing C finds no match, appends it and stores
                // index 2; writing A later stores 0 and adds nothing.
                int index = m_SerializedField.unityObjects.IndexOf(unityObject);
                if (index < 0)
                {
                    m_SerializedField.unityObjects.Add(unityObject);
                    index = m_SerializedField.unityObjects.Count - 1;
                }
                info.AddValue("_objectindex", index);
            }
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            int index = (int)info.GetValue("_objectindex", typeof(int));
            int size = m_SerializedField.unityObjects.Count;
            // This range check also catches the -1 written for null references.
            if (index < 0 || index >= size)
            {
                return null;
            }
            UnityEngine.Object unityObject = m_SerializedField.unityObjects[index];
            if (unityObject is SerializedComponent)
            {
                SerializedComponent sObject = unityObject as SerializedComponent;
                return sObject.Deserialize();
            }
            if (unityObject is SerializedAsset)
            {
                SerializedAsset sObject = unityObject as SerializedAsset;
                return sObject.Deserialize();
            }
            return unityObject;
        }

        /// <summary>
        /// Static, so one substitution function applies to every instance; when it is null, objects
        /// are stored unchanged.
        /// </summary>
        public static UnityObjectSerializer Selector = null;
    }
}
