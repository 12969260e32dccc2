// Stand-in for the engine's asset types (textures, sprites, materials, shaders, meshes, audio
// clips, fonts, text assets, physics materials): blank placeholders that hold their values.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, Texture2D has no public constructor, and a Texture's size is a settable 4x4
    /// with no pixels behind it; materials keep their properties in a dictionary, and GetColor
    /// gives white and GetFloat zero for a property never set.
    /// </summary>
    public class Texture : Object
    {
        public virtual int width { get; set; } = 4;

        public virtual int height { get; set; } = 4;
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }

        public Rect rect { get; internal set; }

        public Vector2 pivot { get; internal set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture == null ? "" : texture.name };
        }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Every name gives a new Shader here, unlike Unity, which returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            foreach (KeyValuePair<string, object> p in source.m_Properties)
                m_Properties[p.Key] = p.Value;
        }

        internal Material()
        {
            SetColor("_Color", Color.white);
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureScale { get; set; } = Vector2.one;

        public void SetColor(string propertyName, Color value)
        {
            m_Properties[propertyName] = value;
        }

        public Color GetColor(string propertyName)
        {
            object v;
            return m_Properties.TryGetValue(propertyName, out v) && v is Color c ? c : Color.white;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            m_Properties[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            object v;
            return m_Properties.TryGetValue(propertyName, out v) ? v as Texture : null;
        }

        public void SetFloat(string propertyName, float value)
        {
            m_Properties[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            object v;
            return m_Properties.TryGetValue(propertyName, out v) && v is float f ? f : 0f;
        }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];

        public int[] triangles { get; set; } = new int[0];

        public Vector2[] uv { get; set; } = new Vector2[0];

        public Color32[] colors32 { get; set; } = new Color32[0];

        public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);

        public void RecalculateBounds()
        {
            if (vertices.Length == 0)
                return;
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices)
                b.Encapsulate(v);
            bounds = b;
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class Font : Object
    {
    }

    public sealed class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_Bytes); }
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }
    }
}
