// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer, LineRenderer and MeshFilter (Unity engine):
// material and mesh slots with Unity's per-object copy rules; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private Material[] m_materials = Array.Empty<Material>();
        // The copies this renderer made itself (by slot); not copied by Instantiate, so a clone makes its own.
        [NonSerialized] private Material[] m_ownCopies = Array.Empty<Material>();

        public Material sharedMaterial
        {
            get => m_materials.Length > 0 ? m_materials[0] : null;
            set
            {
                Material[] mats = m_materials.Length > 0 ? (Material[])m_materials.Clone() : new Material[1];
                mats[0] = value;
                m_materials = mats;
            }
        }

        // The first get copies the shared material into one that belongs to this renderer alone and puts it
        // in the slot; later gets return that copy until another shared material is assigned. A material
        // assigned here is taken as this renderer's own.
        public Material material
        {
            get => m_materials.Length > 0 ? OwnCopy(0) : null;
            set
            {
                sharedMaterial = value;
                MarkOwn(0, value);
            }
        }

        private Material OwnCopy(int slot)
        {
            Material shared = m_materials[slot];
            if (shared == null)
            {
                return null;
            }
            if (slot < m_ownCopies.Length && ReferenceEquals(m_ownCopies[slot], shared))
            {
                return shared;
            }
            Material copy = Instantiate(shared);
            copy.name = shared.name + " (Instance)";
            m_materials = (Material[])m_materials.Clone();
            m_materials[slot] = copy;
            MarkOwn(slot, copy);
            return copy;
        }

        private void MarkOwn(int slot, Material mat)
        {
            if (m_ownCopies.Length <= slot)
            {
                Array.Resize(ref m_ownCopies, slot + 1);
            }
            m_ownCopies[slot] = mat;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] private Mesh m_mesh;

        public Mesh sharedMesh { get => m_mesh; set => m_mesh = value; }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] m_positions = Array.Empty<Vector3>();
        [SerializeField] private float m_startWidth = 1f;
        [SerializeField] private float m_endWidth = 1f;

        public float startWidth { get => m_startWidth; set => m_startWidth = value; }
        public float endWidth { get => m_endWidth; set => m_endWidth = value; }

        // Growing keeps the existing points and adds zero ones; shrinking drops the last ones.
        public int positionCount
        {
            get => m_positions.Length;
            set
            {
                var resized = new Vector3[Math.Max(0, value)];
                Array.Copy(m_positions, resized, Math.Min(resized.Length, m_positions.Length));
                m_positions = resized;
            }
        }

        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= m_positions.Length)
            {
                Debug.LogError("LineRenderer.GetPosition index out of bounds!");
                return Vector3.zero;
            }
            return m_positions[index];
        }

        // Sets at most positionCount points; positionCount itself is not changed.
        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_positions, Math.Min(positions.Length, m_positions.Length));
        }
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh m_mesh;
        // The copy this filter made itself; not copied by Instantiate, so a clone makes its own.
        [NonSerialized] private Mesh m_ownCopy;

        public Mesh sharedMesh { get => m_mesh; set => m_mesh = value; }

        // The first get copies the shared mesh into one that belongs to this filter alone (or makes an empty
        // one when none is set), as Unity does; a mesh assigned here is taken as this filter's own.
        public Mesh mesh
        {
            get
            {
                if (m_mesh == null)
                {
                    m_mesh = m_ownCopy = new Mesh();
                    return m_mesh;
                }
                if (ReferenceEquals(m_mesh, m_ownCopy))
                {
                    return m_mesh;
                }
                Mesh copy = Instantiate(m_mesh);
                copy.name = m_mesh.name + " Instance";
                m_mesh = m_ownCopy = copy;
                return copy;
            }
            set => m_mesh = m_ownCopy = value;
        }
    }
}
