// Stand-in for UnityEngine.Material and UnityEngine.Shader (Unity engine): property tables keyed by
// Shader.PropertyToID ids, keywords; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
        private static readonly List<string> s_names = new List<string>();
        private static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

        private Shader(string name)
        {
            this.name = name;
        }

        // Every name is found: the shader is a named placeholder, one per name.
        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (!s_shaders.TryGetValue(name, out Shader shader))
            {
                shader = new Shader(name);
                s_shaders.Add(name, shader);
            }
            return shader;
        }

        // Stable for the process: the same name always gives the same id, and the id gives the name back.
        public static int PropertyToID(string name)
        {
            if (!s_ids.TryGetValue(name, out int id))
            {
                id = s_names.Count + 1;
                s_ids.Add(name, id);
                s_names.Add(name);
            }
            return id;
        }
    }

    public class Material : Object
    {
        private static readonly int s_colorId = Shader.PropertyToID("_Color");

        private Shader m_shader;
        private Dictionary<int, float> m_floats = new Dictionary<int, float>();
        // Colors and vectors share one table, as in Unity (a color is read back by GetVector and back).
        private Dictionary<int, Vector4> m_vectors = new Dictionary<int, Vector4>();
        private Dictionary<int, Texture> m_textures = new Dictionary<int, Texture>();
        private Dictionary<int, float[]> m_floatArrays = new Dictionary<int, float[]>();
        private HashSet<string> m_keywords = new HashSet<string>();

        public Material(Shader shader)
        {
            m_shader = shader;
        }

        public Color color { get => GetColor(s_colorId); set => SetColor(s_colorId, value); }

        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => m_floats[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int nameID) => m_floats.TryGetValue(nameID, out float v) ? v : 0f;

        // SetInt stores a float, as Unity's SetInt does; GetInt truncates it back.
        public void SetInt(string name, int value) => SetFloat(name, value);
        public int GetInt(string name) => (int)GetFloat(name);

        public void SetColor(string name, Color value) => SetColor(Shader.PropertyToID(name), value);
        public void SetColor(int nameID, Color value) => m_vectors[nameID] = new Vector4(value.r, value.g, value.b, value.a);

        public Color GetColor(int nameID)
        {
            Vector4 v = GetVector(nameID);
            return new Color(v.x, v.y, v.z, v.w);
        }

        public void SetVector(string name, Vector4 value) => SetVector(Shader.PropertyToID(name), value);
        public void SetVector(int nameID, Vector4 value) => m_vectors[nameID] = value;
        public Vector4 GetVector(int nameID) => m_vectors.TryGetValue(nameID, out Vector4 v) ? v : default;

        public void SetTexture(string name, Texture value) => SetTexture(Shader.PropertyToID(name), value);
        public void SetTexture(int nameID, Texture value) => m_textures[nameID] = value;

        // The first set fixes the array's length, as Unity documents: a longer array later is cut to it,
        // a shorter one overwrites only its first elements.
        public void SetFloatArray(int nameID, float[] values)
        {
            if (values == null || values.Length == 0)
            {
                Debug.LogError("Zero-sized array is not allowed.");
                return;
            }
            if (m_floatArrays.TryGetValue(nameID, out float[] stored))
            {
                stored = (float[])stored.Clone();
                Array.Copy(values, stored, Math.Min(values.Length, stored.Length));
                m_floatArrays[nameID] = stored;
                return;
            }
            m_floatArrays[nameID] = (float[])values.Clone();
        }

        public void EnableKeyword(string keyword) => m_keywords.Add(keyword);
        public void DisableKeyword(string keyword) => m_keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => m_keywords.Contains(keyword);

        protected internal override Object CloneObject()
        {
            var copy = (Material)base.CloneObject();
            copy.CopyTablesFrom(this);
            return copy;
        }

        private void CopyTablesFrom(Material source)
        {
            m_floats = new Dictionary<int, float>(source.m_floats);
            m_vectors = new Dictionary<int, Vector4>(source.m_vectors);
            m_textures = new Dictionary<int, Texture>(source.m_textures);
            m_floatArrays = new Dictionary<int, float[]>(source.m_floatArrays);
            m_keywords = new HashSet<string>(source.m_keywords);
        }
    }
}
