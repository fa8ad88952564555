/*
 * Two surrogate selectors for BinaryFormatter choose how Unity types are written.
 * GeneralStructSelector sends ScriptableObject subclasses other than SerializedAsset to
 * UnityGeneralSurrogate and the listed Unity types to UnityStructSurrogate, and throws for any
 * other Unity object. SerializedFieldSelector, which SerializedField installs on its formatters,
 * hands other Unity objects to a UnityObjectSurrogate built on that field. Neither selector can be
 * chained.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CoreSystem;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.Components;
using UnityEngine;

namespace CoreSystem.Components
{
	/** $class
	 * The general struct serialized surrogate.
	 */
	public class GeneralStructSelector : ISurrogateSelector
	{
		/** $callback
		 * For called to identification unity engine object, the result object of this method must be serializable
		 */
		public delegate bool SerializedSelector(UnityEngine.Object unityObject);
		
		/** $function
		 * Throw exception
		 */
		public void ChainSelector(ISurrogateSelector selector)
		{
			throw new NotSupportedException();
		}
		/** $function
		 * Throw exception
		 */
		public ISurrogateSelector GetNextSelector()
		{
			throw new NotSupportedException();
		}
		public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
		{
			// select surrogate
			if (type.IsSubclassOf(typeof(ScriptableObject)) && type != typeof(SerializedAsset)) {
				selector = this;
				return UnityGeneralSurrogate.Default;
			}
			else if (type == typeof(LayerMask) || type == typeof(Bounds) || type == typeof(Color) || 
				type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Rect) ||
				type == typeof(Keyframe) || type == typeof(AnimationCurve)) {
				selector = this;
				return UnityStructSurrogate.Default;
			}
			
			// not support
			if (type == typeof(UnityEngine.Object) || type.IsSubclassOf(typeof(UnityEngine.Object))) {
				throw new NotImplementedException("Unity object not support serialize.");
			}

			// not assigned surrogate
			selector = null;
			return null;
		}
	}
	
	public class SerializedFieldSelector : ISurrogateSelector
	{
		private SerializedField m_SerializedField = null;
		
		public SerializedFieldSelector(SerializedField serializedMemory)
		{
			m_SerializedField = serializedMemory;
		}
		
		/** $function
		 * Throw exception
		 */
		public void ChainSelector(ISurrogateSelector selector)
		{
			throw new NotSupportedException();
		}
		/** $function
		 * Throw exception
		 */
		public ISurrogateSelector GetNextSelector()
		{
			throw new NotSupportedException();
		}
		public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
		{
			// set selector
			selector = this;
			
			// select surrogate
			if (type.IsSubclassOf(typeof(ScriptableObject)) && type != typeof(SerializedAsset)) {
				return UnityGeneralSurrogate.Default;
			}
			else if (type == typeof(LayerMask) || type == typeof(Bounds) || type == typeof(Color) || 
				type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Rect) ||
				type == typeof(Keyframe) || type == typeof(AnimationCurve)) {
				// Unlike GeneralStructSelector, the listed types here map to UnityGeneralSurrogate
				// rather than UnityStructSurrogate.
				return UnityGeneralSurrogate.Default;
			}
			else if (type == typeof(UnityEngine.Object) || type.IsSubclassOf(typeof(UnityEngine.Object))) {
				// Each call builds a new surrogate, all sharing the SerializedField given to the
				// constructor.
				return new UnityObjectSurrogate(m_SerializedField);
			}

			// not assigned surrogate
			selector = null;
			return null;
		}
	}
}
