using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using CoreSystem.Assistant;
using UnityEngine;

namespace CoreSystem.Components
{
	/// <summary>
	/// The component that to help you serialize asset data or class object to this asset. In build progress you
	/// can use it to save class data to asset, then apply this asset instead.
	/// </summary>
	public sealed class SerializedAsset : ScriptableObject
	{
		// default key
		const string defaultKey = "_default_key";
		
		/// <summary>
		/// You can use this function to serialize the managed data based on instance.
		/// </summary>
		public bool Serialize(object scriptableObject)
		{
			return Serialize(defaultKey, scriptableObject);
		}
		/// <summary>
		/// Deserialize the data and try to case it to T type.
		/// </summary>
		public T Deserialize<T>() where T : class
		{
			return Deserialize<T>(defaultKey);
		}
		/// <summary>
		/// Deserialize the data and return it.
		/// </summary>
		public object Deserialize()
		{
			return Deserialize(defaultKey);
		}
		/// <summary>
		/// You can use this function to serialize the managed data.
		/// </summary>
		public bool Serialize(string key, object scriptableObject)
		{
			// Null values are rejected and the key is not added.
			if (scriptableObject == null) return false;
			
			// save object reference to list
			int index = m_SerializedKeys.IndexOf(key);
			// Keys and fields are parallel lists, so a new key always gets a new field at the same
			// index.
			if (index < 0) {
				m_SerializedKeys.Add(key);
				m_SerializedFields.Add(new SerializedField());
				index = m_SerializedKeys.Count - 1;
			}
			// Serializing an existing key overwrites the data stored for it, and drops the object
			// deserialized before.
			m_SerializedFields[index].Serialize(scriptableObject);
			m_SerializedTarget = null;
			return true;
		}
		/// <summary>
		/// Deserialize the data and try to case it to T type.
		/// </summary>
		public T Deserialize<T>(string key) where T : class
		{
			return Deserialize(key) as T;
		}
		/// <summary>
		/// Deserialize the data and return it.
		/// </summary>
		public object Deserialize(string key)
		{
			// return result
			int index = m_SerializedKeys.IndexOf(key);
			if (index < 0) return null;
			// The object deserialized last is cached and returned again while the same key is asked
			// for.
			if (m_SerializedTarget != null && m_SerializedTargetKey == key) return m_SerializedTarget;
			m_SerializedTarget = m_SerializedFields[index].Deserialize();
			m_SerializedTargetKey = key;
			return m_SerializedTarget;
		}
		
		// serialized target
		[SerializeField]
		private object			m_SerializedTarget = null;
		
		// key of the serialized target
		private string			m_SerializedTargetKey = null;
		
		// serialized key.
		[SerializeField]
		private List<string>	m_SerializedKeys = new List<string>();
		
		// serialized field
		[SerializeField]
		private List<SerializedField> m_SerializedFields = new List<SerializedField>();
	}
}
