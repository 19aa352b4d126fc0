// Stand-in for UnityEngine.UI.Graphic, Text, Image and VertexHelper (Unity UI): holders of colour, text, sprite and
// material; UpdateGeometry builds the graphic's mesh through OnPopulateMesh and keeps it. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        private static Material s_defaultMaterial;

        public Color color = Color.white;
        private Material m_material;
        private Mesh m_mesh;
        private VertexHelper m_vertexHelper;

        public RectTransform rectTransform => transform as RectTransform;

        // Without a material of its own a graphic returns the default UI material, shared by all of them.
        public virtual Material material
        {
            get
            {
                if (m_material != null)
                {
                    return m_material;
                }
                if (s_defaultMaterial == null)
                {
                    s_defaultMaterial = new Material(Shader.Find("UI/Default"));
                }
                return s_defaultMaterial;
            }
            set => m_material = value;
        }

        // Stand-in only: the mesh the last UpdateGeometry built (Unity hands it to the CanvasRenderer).
        public Mesh mesh => m_mesh;

        protected virtual void Awake()
        {
        }

        protected virtual void UpdateGeometry()
        {
            if (m_vertexHelper == null)
            {
                m_vertexHelper = new VertexHelper();
                m_mesh = new Mesh();
            }
            OnPopulateMesh(m_vertexHelper);
            m_vertexHelper.FillMesh(m_mesh);
        }

        // The base graphic adds nothing here (Unity's draws its rect); the subclasses that draw override it.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    // Collects vertices (position, colour, uv) and triangles until FillMesh copies them into a mesh.
    public class VertexHelper
    {
        private readonly List<Vector3> m_positions = new List<Vector3>();
        private readonly List<Color> m_colors = new List<Color>();
        private readonly List<Vector2> m_uvs = new List<Vector2>();
        private readonly List<int> m_indices = new List<int>();

        public void Clear()
        {
            m_positions.Clear();
            m_colors.Clear();
            m_uvs.Clear();
            m_indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            m_positions.Add(position);
            m_colors.Add(color);
            m_uvs.Add(uv0);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_indices.Add(idx0);
            m_indices.Add(idx1);
            m_indices.Add(idx2);
        }

        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            mesh.vertices = m_positions.ToArray();
            mesh.colors = m_colors.ToArray();
            mesh.uv = m_uvs.ToArray();
            mesh.triangles = m_indices.ToArray();
        }
    }
}
