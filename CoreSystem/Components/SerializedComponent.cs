using System;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using CoreSystem.Assistant;
using CoreSystem.Utility;
using UnityEngine;

namespace CoreSystem.Components
{
	[AddComponentMenu("SylaNo/Basis/SerializedComponent")]
	public sealed class SerializedComponent : MonoBehaviour
	{
		/** $property
		 * Gets or sets the class name of this component. 
		 */
		public string fullClassName = string.Empty;
		
		/** $property
		 * Gets or sets the serialize keys
		 */
		public List<string> serializeKey = new List<string>();
		
		/** $property
		 * Gets or sets the serialize objects
		 */
		public List<SerializedField> serializeValue = new List<SerializedField>();
		
		// = Return the deserialized component. It will be duplicated after awaked the gameobject.
		[SerializeField]
		[HideInInspector]
		private Component m_TargetComponent = null;
		
		/** $function
		 * Deserialize the target component object.
		 */
		public Component Deserialize()
		{
			// check memory
			if (m_TargetComponent != null) return m_TargetComponent;
			
			// check full class name
			if (fullClassName == string.Empty) DebugHelper.LogException(new ArgumentNullException(fullClassName));
			
			// get component type
			System.Type type = RuntimeHelper.GetType(fullClassName);
			// Logging does not stop the method, so a null type still reaches GetComponent.
			if (type == null) DebugHelper.LogException(new Exception("Can not found out component type: " + fullClassName));
			
			// check exist
			m_TargetComponent = this.GetComponent(type);
			// An existing component of the type is removed before a new one is added, leaving one
			// instance.
			if (m_TargetComponent != null) {
				// destroy target
				if (Application.isPlaying) CoreUtility.Destroy(m_TargetComponent);
				else CoreUtility.DestroyImmediate(m_TargetComponent, true);
			}

			// attach component to object
			if (!this.gameObject.activeSelf) {
				m_TargetComponent = this.gameObject.AddComponent(type);
				DeserializeComponent(m_TargetComponent);
			}
			else {
				// The object is deactivated while the component is added, so the component's Awake
				// runs only after its fields are set.
				this.gameObject.SetActive(false);
				m_TargetComponent = this.gameObject.AddComponent(type);
				DeserializeComponent(m_TargetComponent);
				this.gameObject.SetActive(true);
			}

			// return result
			Component component = m_TargetComponent;
			
			// self destry or reserver
			if (!CoreUtility.IsAsset(this.gameObject)) CoreUtility.Destroy(this);

			// return result
			return component;
		}
		/** $function 
		 * Deserialized the specificitron serialize component and serialize into the target field of the component.
		 */
		public static void Deserialize(Component component)
		{
			string fullClassName = component.GetType().FullName;
			SerializedComponent[] comps = component.gameObject.GetComponents<SerializedComponent>();
			for (int i = 0; i < comps.Length; ++i) {
				SerializedComponent comp = comps[i];
				if (comp.fullClassName == fullClassName) { // this is our need.
					// Only the first helper whose class name matches is used; later matches are
					// ignored.
					if (comp.m_TargetComponent == null) comp.Deserialize();
					return;
				}
			}
		}
		
		// call this function when this component has actived
		void Awake()
		{
			Deserialize();
		}
		/** $class
		 * Deserialized the specificitron serialize component and serialize into the target field of the component.
		 */
		private void DeserializeComponent(Component component)
		{
			// check component
			if (component == null) DebugHelper.LogException(new ArgumentNullException("component"));
			
			// deserialize field and set value
			System.Type type = component.GetType();
			for (int i = 0, n = serializeKey.Count; i < n; ++i) {
				// Non-public instance fields are also found, so private serialized fields can be
				// restored.
				FieldInfo finfo = type.GetField(serializeKey[i], BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
				if (finfo == null) {
					DebugHelper.LogError("Can not retrieve field info " + serializeKey[i] + " from " + type.Name, component.gameObject);
					continue;
				}
				
				// set value to field
				try {
					// The mask is stored as its int value, so it is rebuilt here instead of
					// assigned directly.
					if (finfo.FieldType == typeof(LayerMask)) {
						LayerMask value = new LayerMask();
						value.value = (int)serializeValue[i].Deserialize();
						finfo.SetValue(component, value);
					}
					else {
						finfo.SetValue(component, serializeValue[i].Deserialize());
					}
				}
				catch (Exception ex) {
					// A failed field is logged and skipped, and the other fields are still set.
					DebugHelper.LogError("Set " + serializeKey[i] + " of " + type.Name + " value failed\r\n" + ex.Message);
					continue;
				}
			}
		}
	}
}
