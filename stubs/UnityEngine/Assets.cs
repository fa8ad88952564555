// Stand-in for Unity's asset types, written for this project's host; not Unity's code. Nothing is
// drawn: textures are blank and materials keep the values set on them.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes;
        }

        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

        public byte[] bytes { get { return m_Bytes; } }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            // Only the constructor runs here, unlike Unity, which also calls Awake and OnEnable on
            // the new instance.
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }

    public class Shader : Object
    {
    }

    public class Texture : Object
    {
    }

    /// <summary>A blank texture of the given size.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source) : this(source.shader)
        {
            CopyPropertiesFromMaterial(source);
        }

        public Color color
        {
            get { object value; return m_Properties.TryGetValue("_Color", out value) && value is Color ? (Color)value : Color.white; }
            set { SetColor("_Color", value); }
        }

        public void CopyPropertiesFromMaterial(Material source)
        {
            foreach (KeyValuePair<string, object> property in source.m_Properties)
                m_Properties[property.Key] = property.Value;
        }

        public void SetColor(string propertyName, Color color)
        {
            m_Properties[propertyName] = color;
        }

        public Shader shader { get; set; }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetFloat(string propertyName, float value)
        {
            m_Properties[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            object value;
            return m_Properties.TryGetValue(propertyName, out value) && value is float ? (float)value : 0.0f;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            m_Properties[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            object value;
            return m_Properties.TryGetValue(propertyName, out value) ? value as Texture : null;
        }
    }
}
