using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace CoreSystem.Components
{
	/** $class
	 * Stores a managed object as binary data, keeping the referenced unity objects beside it.
	 */
	[Serializable]
	public class SerializedField
	{
		// serialized data of the managed object
		[SerializeField]
		[HideInInspector]
		private byte[] m_Bytes = null;
		
		// unity objects referenced by the managed object
		[SerializeField]
		private List<UnityEngine.Object> m_UnityObjects = new List<UnityEngine.Object>();
		
		/** $function
		 * Create an empty field.
		 */
		public SerializedField()
		{
		}
		/** $function
		 * Create a field and serialize the value into it.
		 */
		public SerializedField(object value)
		{
			// A null value leaves the field empty.
			Serialize(value);
		}
		/** $function
		 * Create a field with the unity objects of the source field and serialize the value into it.
		 */
		public SerializedField(object value, SerializedField src)
		{
			// The source's unity object list is copied into this field before serializing, so
			// those references can be reused.
			m_UnityObjects.AddRange(src.m_UnityObjects);
			Serialize(value);
		}
		
		/** $function
		 * Serialize the value into this field.
		 */
		public void Serialize(object value)
		{
			// Null leaves any earlier bytes unchanged.
			if (value == null) return;
			
			// serialize value to bytes
			BinaryFormatter formatter = new BinaryFormatter();
			// The selector links unity object references to this field's object list instead of
			// writing them into the bytes.
			formatter.SurrogateSelector = new SerializedFieldSelector(this);
			MemoryStream stream = new MemoryStream();
			formatter.Serialize(stream, value);
			m_Bytes = stream.ToArray();
			stream.Close();
		}
		/** $function
		 * Deserialize the value of this field, return null if nothing stored.
		 */
		public object Deserialize()
		{
			// Returns null both when nothing was serialized and when the data is empty.
			if (m_Bytes == null || m_Bytes.Length == 0) return null;
			
			// deserialize value from bytes
			MemoryStream stream = new MemoryStream(m_Bytes);
			BinaryFormatter formatter = new BinaryFormatter();
			// The same selector kind as in Serialize is needed, or stored unity object references
			// cannot be restored.
			formatter.SurrogateSelector = new SerializedFieldSelector(this);
			object result = formatter.Deserialize(stream);
			stream.Close();
			return result;
		}
		
		/** $property
		 * Gets the unity objects referenced by the serialized value.
		 */
		internal List<UnityEngine.Object> unityObjects {
			get { return m_UnityObjects; }
		}
	}
}
