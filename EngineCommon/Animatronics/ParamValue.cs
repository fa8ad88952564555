/*
 * A tagged value holding a bool, int, float, string or object reference, with the tag kept in
 * m_Type. The value property boxes and unboxes according to the tag. The typed accessors read and
 * write their own slot without checking the tag. Clone copies the tag and only the matching slot,
 * and Reset clears only the slot of the current tag.
 */
using System;
using UnityEngine;

namespace EngineCommon.Animatronics
{
	[Serializable]
	public class ParamValue
	{
		[HideInInspector][SerializeField]	private bool		m_BoolVal	= false;
		[HideInInspector][SerializeField]	private int			m_IntVal	= 0;
		[HideInInspector][SerializeField]	private float		m_FloatVal	= 0f;
		[			SerializeField]	[HideInInspector]	private ParamType	m_Type;
		[			SerializeField]	[HideInInspector]	private string		m_StringVal	= null;
		[			SerializeField]	[HideInInspector]	private UnityEngine.Object	m_ObjectVal	= null;

		public object value
		{
			get
			{
				switch(m_Type)
				{
				case ParamType.Bool:
					return m_BoolVal;
					
				case ParamType.Int:
					return m_IntVal;
					
				case ParamType.Float:
					return m_FloatVal;
					
				case ParamType.String:
					return m_StringVal;
					
				case ParamType.ObjectRef:
					return m_ObjectVal;
				}
				
				return null;
			}
			// The setter casts to the current type, so the type must be set first. A boxed value
			// of another type, such as an int assigned while the type is Float, throws
			// InvalidCastException.
			set
			{
				switch(type)
				{
				case ParamType.Bool:
					m_BoolVal = (bool)value;
					break;
					
				case ParamType.Int:
					m_IntVal = (int)value;
					break;
					
				case ParamType.Float:
					m_FloatVal = (float)value;
					break;
					
				case ParamType.String:
					m_StringVal = (string)value;
					break;
					
				case ParamType.ObjectRef:
					m_ObjectVal = (UnityEngine.Object)value;
					break;
				}
			}
		}
		
		/// <summary>
		/// The typed accessors ignore m_Type. The dispatcher writes intValue on values typed Float.
		/// </summary>
		public int intValue
		{
			get { return m_IntVal; }
			set { m_IntVal = value; }
		}
		public float floatValue
		{
			get { return m_FloatVal; }
			set { m_FloatVal = value; }
		}
		public bool boolValue
		{
            get { return m_BoolVal; }
            set { m_BoolVal = value; }
        }
		public string stringValue
		{
			get { return m_StringVal; }
			set { m_StringVal = value; }
		}
		public UnityEngine.Object objectValue
		{
			get { return m_ObjectVal; }
			set { m_ObjectVal = value; }
		}

		public ParamType type { get { return m_Type; } }
		
		public ParamValue(ParamValue src) { Clone(src); }
		/// <summary>
		/// A null val leaves the slot at its field default. new ParamValue(ParamType.Float, 0F)
		/// gives floatValue 0.
		/// </summary>
		public ParamValue(ParamType type, object val)
		{
			m_Type = type;
			
			if(null!=val)
				value = val;
		}
		
		/// <summary>
		/// Changes only the tag. All slots keep their old contents.
		/// </summary>
		public void InternalSetType(ParamType type)
		{
			m_Type = type;
		}
		
		/// <summary>
		/// String resets to string.Empty, not to its initial null.
		/// </summary>
		public void Reset()
		{
			switch(m_Type)
			{
			case ParamType.Bool:
				m_BoolVal = false;
				break;
				
			case ParamType.Int:
				m_IntVal = 0;
				break;
				
			case ParamType.Float:
				m_FloatVal = 0.0f;
				break;
				
			case ParamType.String:
				m_StringVal = string.Empty;
				break;
				
			case ParamType.ObjectRef:
				m_ObjectVal = null;
				break;
			}
		}
		
		/// <summary>
		/// Slots that do not match src's type keep their old contents.
		/// </summary>
		public void Clone(ParamValue src)
		{
			m_Type = src.type;
			
			switch(m_Type)
			{
			case ParamType.Bool:
				m_BoolVal = src.boolValue;
				break;
				
			case ParamType.Int:
				m_IntVal = src.intValue;
				break;
				
			case ParamType.Float:
				m_FloatVal = src.floatValue;
				break;
				
			case ParamType.String:
				m_StringVal = src.stringValue;
				break;
				
			case ParamType.ObjectRef:
				m_ObjectVal = src.objectValue;
				break;
			}
		}
	}
}
