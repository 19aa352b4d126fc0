/*
 * Builds and spins a tool mesh: a tube along local x whose radius at each point along its length
 * is a base radius plus a value from an animation curve, closed by a cap at each end. As an
 * IControlTool it reports its transform and scale and asks the camera to follow it. Set swaps in a
 * step's curve, scale and mirror flag and rebuilds the mesh. Evaluate(size, delta) reads the same
 * curve to give the tool's reach at a point across its width, and Generate_Paper builds a flat
 * strip from the curve instead.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The negative order runs this Awake and Update before scripts at the default order, so Size and
/// Transform are already set when those scripts read them.
/// </summary>
[DefaultExecutionOrder(-1)]
public class Grinder : MonoBehaviour, IControlTool
{
    [Header("曲线")]
    public AnimationCurve m_shapeCurve;
    [Header("是否镜像")]
    public bool m_mirror;
    Transform m_transform;
    Vector3 m_size;
    [Header("横向细分数")]
    public int m_xSegment = 10;
    [Header("纵向细分数")]
    public int m_ySegment = 20;
    [Header("大小")]
    public Vector3 m_scale = Vector3.one;
    [Header("转速")]
    [SerializeField]
    private float m_rotateSpeed = 360;

    public bool CameraFollow => true;

    public Transform Transform => m_transform;

    public Vector3 Size => m_size;

    private void Awake()
    {
        m_transform = transform;
        m_size = m_transform.localScale;
        Generate();
    }

    private void Update()
    {
        // Spins about local x, the tube's axis, at m_rotateSpeed degrees per second; 360 gives one
        // turn per second.
        transform.Rotate(m_rotateSpeed * Time.deltaTime, 0, 0);
    }
    public float Evaluate(float t)
    {
        return m_shapeCurve.Evaluate(t);
    }

    public float Evaluate(Vector3 size, float delta)
    {
        // Without mirroring the width is negated, which reverses the mapping. With size.x = 2, a
        // mirrored tool maps delta -1 to t = 0 and delta 1 to t = 1, while an unmirrored one maps
        // them to 1 and 0.
        if (!m_mirror) size.x = -size.x;
        delta = (delta + size.x / 2f) / size.x;
        // The result is size.z * (1 + curve), so a curve value of 0.5 with size.z = 2 gives 3.
        return m_shapeCurve.Evaluate(delta) * size.z + size.z;
    }

    public void Set(AnimationCurve curve, Vector3 scale, bool mirror)
    {
        // The scale goes to the transform only, while the mesh is rebuilt from m_scale, so the two
        // multiply.
        m_transform.localScale = m_size = scale;
        m_shapeCurve = curve;
        m_mirror = mirror;
        Generate();
    }
    [ContextMenu("生成模型")]
    public void Generate()
    {
        // Two or more columns keep xDelta from dividing by zero, and three or more ring segments
        // are needed for a closed cross-section.
        if (m_xSegment < 2 || m_ySegment < 3) return;
        MeshFilter mf = GetComponent<MeshFilter>();
        if (mf == null) return;
        List<int> triangles = new List<int>();
        List<Vector3> vertices = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();
        // xDelta / 2 is the column step, so columns span 0..m_scale.x before the offset centres
        // them on x = 0.
        float xDelta = m_scale.x * 2 / (m_xSegment - 1);
        Vector3 offset = Vector3.right * m_scale.x / 2;
        // There are m_ySegment + 1 rings: the last repeats the first at 360 degrees, so the seam
        // gets its own vertices with v = 1.
        for (int i = 0; i < m_ySegment + 1; i++)
        {
            float angle = i * (360 / (float)m_ySegment);
            float z = -Mathf.Cos(angle * Mathf.Deg2Rad) * m_scale.z / 2;
            float y = Mathf.Sin(angle * Mathf.Deg2Rad) * m_scale.z / 2;
            // Rotating back by the ring angle gives (0, sin, -cos), the same direction as the ring
            // point seen from the axis. Adding the curve value along it pushes the vertex outward,
            // so radius = m_scale.z / 2 + curve.
            Vector3 downDir = Quaternion.Euler(new Vector3(angle, 0, 0)) * Vector3.back;
            for (int j = 0; j < m_xSegment; j++)
            {
                float mapT = j / (float)(m_xSegment - 1);
                if (m_mirror) mapT = 1 - mapT;
                vertices.Add(new Vector3(xDelta / 2 * j, y, z) + Evaluate(mapT) * downDir - offset);
                uvs.Add(new Vector2(j / (float)(m_xSegment - 1) * 0.9f + 0.1f, i / (float)(m_ySegment + 1 - 1)));
            }
            if (i != 0)
            {
                for (int j = 0; j < m_xSegment - 1; j++)
                {
                    triangles.Add((i - 1) * m_xSegment + j);
                    triangles.Add(i * m_xSegment + j);
                    triangles.Add(i * m_xSegment + j + 1);

                    triangles.Add((i - 1) * m_xSegment + j);
                    triangles.Add(i * m_xSegment + j + 1);
                    triangles.Add((i - 1) * m_xSegment + j + 1);
                }
            }
        }
        // The left cap's centre fans to column 0 of each of the first m_ySegment rings, with the
        // last triangle wrapping back to ring 0.
        vertices.Add(Vector3.left * m_scale.x / 2);
        uvs.Add(new Vector2(0f, 0f));
        int leftIndex = vertices.Count - 1;
        for (int i = 0; i < m_ySegment; i++)
        {
            triangles.Add(leftIndex);
            if (i < m_ySegment - 1)
                triangles.Add((i + 1) * m_xSegment);
            else
                triangles.Add(0 * m_xSegment);
            triangles.Add(i * m_xSegment);
        }

        // The right cap fans to the last column, with its vertex order reversed from the left
        // cap's.
        vertices.Add(Vector3.right * m_scale.x / 2);
        uvs.Add(new Vector2(0.95f, 0f));
        int rightIndex = vertices.Count - 1;
        for (int i = 0; i < m_ySegment; i++)
        {
            triangles.Add(rightIndex);
            triangles.Add(i * m_xSegment + m_xSegment - 1);
            if (i < m_ySegment - 1)
                triangles.Add((i + 1) * m_xSegment + m_xSegment - 1);
            else
                triangles.Add(0 * m_xSegment + m_xSegment - 1);
        }

        Mesh mesh = new Mesh();
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
        mesh.uv = uvs.ToArray();
        mesh.RecalculateNormals();
        mesh.RecalculateTangents();
        mesh.RecalculateBounds();
        mf.sharedMesh = mesh;
    }
    [ContextMenu("生成纸片模型")]
    public void Generate_Paper()
    {
        if (m_xSegment < 2) return;
        MeshFilter mf = GetComponent<MeshFilter>();
        if (mf == null) return;
        List<int> triangles = new List<int>();
        List<Vector3> vertices = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();
        float xDelta = m_scale.x * 2 / (m_xSegment - 1);
        float yDelta = m_scale.y;

        Vector3 offset = Vector3.right * m_scale.x / 2;
        // Strip height comes from m_scale.y. The top row sits at z = height / 2 and is pushed
        // further toward +z by the curve, while the bottom row mirrors this toward -z, so the
        // width at a column is height + 2 × curve.
        Vector3 downDir = Vector3.back;
        for (int i = 0; i < m_xSegment; i++)
        {
            float mapT = i / (float)(m_xSegment - 1);
            if (m_mirror) mapT = 1 - mapT;
            vertices.Add(new Vector3(xDelta / 2 * i, 0, yDelta / 2) + Evaluate(mapT) * -downDir - offset);
            uvs.Add(new Vector2(i / (float)(m_xSegment - 1) * 0.9f + 0.1f, 1f));
        }
        for (int i = 0; i < m_xSegment; i++)
        {
            float mapT = i / (float)(m_xSegment - 1);
            if (m_mirror) mapT = 1 - mapT;
            vertices.Add(new Vector3(xDelta / 2 * i, 0, -yDelta / 2) + Evaluate(mapT) * downDir - offset);
            uvs.Add(new Vector2(i / (float)(m_xSegment - 1) * 0.9f + 0.1f, 0));
        }
        for (int i = 0; i < m_xSegment - 1; i++)
        {
            triangles.Add(i);
            triangles.Add(i + 1);
            triangles.Add(i + m_xSegment);

            triangles.Add(i + m_xSegment);
            triangles.Add(i + 1);
            triangles.Add(i + m_xSegment + 1);
        }
        Mesh mesh = new Mesh();
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
        mesh.uv = uvs.ToArray();
        mesh.RecalculateNormals();
        mesh.RecalculateTangents();
        mesh.RecalculateBounds();
        mf.sharedMesh = mesh;
    }
}
