// Stand-in for UnityEngine.Mesh (Unity engine): vertex channels and one triangle list held in managed arrays.
// Getters and setters copy the arrays, as Unity's do. No method writes into a stored array (each replaces it),
// so the default clone (Instantiate) may share them safely.
using System;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] m_vertices = Array.Empty<Vector3>();
        private Vector3[] m_normals = Array.Empty<Vector3>();
        private Vector4[] m_tangents = Array.Empty<Vector4>();
        private Vector2[] m_uv = Array.Empty<Vector2>();
        private Vector2[] m_uv2 = Array.Empty<Vector2>();
        private Color[] m_colors = Array.Empty<Color>();
        private int[] m_triangles = Array.Empty<int>();
        private Bounds m_bounds;

        public int vertexCount => m_vertices.Length;

        // A different vertex count resizes the other filled channels (zero-padded); a count smaller than
        // the triangles reference is refused with an error.
        public Vector3[] vertices
        {
            get => Copy(m_vertices);
            set
            {
                Vector3[] verts = Copy(value);
                if (MaxIndex() >= verts.Length)
                {
                    Debug.LogError("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array.");
                    return;
                }
                m_vertices = verts;
                m_normals = Resize(m_normals, verts.Length);
                m_tangents = Resize(m_tangents, verts.Length);
                m_uv = Resize(m_uv, verts.Length);
                m_uv2 = Resize(m_uv2, verts.Length);
                m_colors = Resize(m_colors, verts.Length);
            }
        }

        public Vector3[] normals { get => Copy(m_normals); set => SetChannel(ref m_normals, value, "normals"); }
        public Vector2[] uv { get => Copy(m_uv); set => SetChannel(ref m_uv, value, "uv"); }
        public Vector2[] uv2 { get => Copy(m_uv2); set => SetChannel(ref m_uv2, value, "uv2"); }
        public Color[] colors { get => Copy(m_colors); set => SetChannel(ref m_colors, value, "colors"); }

        // Assigning triangles recalculates the bounds, as Unity documents.
        public int[] triangles
        {
            get => Copy(m_triangles);
            set
            {
                int[] tris = Copy(value);
                if (tris.Length % 3 != 0)
                {
                    Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3.");
                    return;
                }
                foreach (int index in tris)
                {
                    if (index < 0 || index >= m_vertices.Length)
                    {
                        Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
                        return;
                    }
                }
                m_triangles = tris;
                RecalculateBounds();
            }
        }

        public void Clear()
        {
            m_vertices = Array.Empty<Vector3>();
            m_normals = Array.Empty<Vector3>();
            m_tangents = Array.Empty<Vector4>();
            m_uv = Array.Empty<Vector2>();
            m_uv2 = Array.Empty<Vector2>();
            m_colors = Array.Empty<Color>();
            m_triangles = Array.Empty<int>();
            m_bounds = default;
        }

        public void RecalculateBounds()
        {
            if (m_vertices.Length == 0)
            {
                m_bounds = default;
                return;
            }
            Vector3 min = m_vertices[0];
            Vector3 max = m_vertices[0];
            foreach (Vector3 v in m_vertices)
            {
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
            }
            m_bounds = new Bounds((min + max) * 0.5f, max - min);
        }

        // Each vertex gets the normalized sum of the (area-weighted) normals of the triangles using it; a
        // clockwise triangle faces the viewer, as in Unity. Vertices split at a seam are not merged.
        public void RecalculateNormals()
        {
            var sums = new Vector3[m_vertices.Length];
            for (int t = 0; t + 2 < m_triangles.Length; t += 3)
            {
                int a = m_triangles[t], b = m_triangles[t + 1], c = m_triangles[t + 2];
                Vector3 face = Vector3.Cross(m_vertices[b] - m_vertices[a], m_vertices[c] - m_vertices[a]);
                sums[a] += face;
                sums[b] += face;
                sums[c] += face;
            }
            for (int i = 0; i < sums.Length; i++)
            {
                sums[i] = sums[i].normalized;
            }
            m_normals = sums;
        }

        // Tangents along +u of the first uv channel, w = handedness; needs normals and uv to mean anything.
        public void RecalculateTangents()
        {
            int count = m_vertices.Length;
            var tan = new Vector3[count];
            var bitan = new Vector3[count];
            if (m_uv.Length == count)
            {
                for (int t = 0; t + 2 < m_triangles.Length; t += 3)
                {
                    int a = m_triangles[t], b = m_triangles[t + 1], c = m_triangles[t + 2];
                    Vector3 e1 = m_vertices[b] - m_vertices[a], e2 = m_vertices[c] - m_vertices[a];
                    Vector2 d1 = m_uv[b] - m_uv[a], d2 = m_uv[c] - m_uv[a];
                    float det = d1.x * d2.y - d2.x * d1.y;
                    if (Mathf.Abs(det) < 1e-12f)
                    {
                        continue;
                    }
                    float r = 1f / det;
                    Vector3 sdir = (e1 * d2.y - e2 * d1.y) * r;
                    Vector3 tdir = (e2 * d1.x - e1 * d2.x) * r;
                    tan[a] += sdir; tan[b] += sdir; tan[c] += sdir;
                    bitan[a] += tdir; bitan[b] += tdir; bitan[c] += tdir;
                }
            }
            var result = new Vector4[count];
            for (int i = 0; i < count; i++)
            {
                Vector3 n = i < m_normals.Length ? m_normals[i] : Vector3.zero;
                Vector3 t = (tan[i] - n * Vector3.Dot(n, tan[i])).normalized;
                float w = Vector3.Dot(Vector3.Cross(n, t), bitan[i]) < 0f ? -1f : 1f;
                result[i] = new Vector4(t.x, t.y, t.z, w);
            }
            m_tangents = result;
        }

        private int MaxIndex()
        {
            int max = -1;
            foreach (int index in m_triangles)
            {
                max = Math.Max(max, index);
            }
            return max;
        }

        private void SetChannel<T>(ref T[] channel, T[] value, string channelName)
        {
            T[] copy = Copy(value);
            if (copy.Length != 0 && copy.Length != m_vertices.Length)
            {
                Debug.LogError("Mesh." + channelName + " is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array.");
                return;
            }
            channel = copy;
        }

        private static T[] Copy<T>(T[] source)
        {
            return source == null ? Array.Empty<T>() : (T[])source.Clone();
        }

        private static T[] Resize<T>(T[] channel, int count)
        {
            if (channel.Length == 0 || channel.Length == count)
            {
                return channel;
            }
            var resized = new T[count];
            Array.Copy(channel, resized, Math.Min(count, channel.Length));
            return resized;
        }
    }
}
