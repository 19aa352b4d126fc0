using System.Linq;
using UnityEngine;

/// <summary>
/// 通过一个片面拉伸成整个面
/// </summary>
public class MeshStretch : MonoBehaviour
{
    public int m_count;//拉伸的次数

    private MeshFilter m_filter;

    private void Awake()
    {
        // Works on a copy so the shared mesh asset and other users of it stay unchanged.
        m_filter = GetComponent<MeshFilter>();
        var mesh = Instantiate(m_filter.sharedMesh);

        var verts = mesh.vertices.ToList();
        var tris = mesh.triangles.ToList();

        // Needs at least three vertices; the step is the gap between the last vertex and the one
        // two before it.
        var vertIndex = verts.Count - 1;
        var endVert = verts[vertIndex];//需要额外扩张的面的点
        var diffVert = endVert - verts[vertIndex - 2];//扩张的增量

        verts.Add(verts[vertIndex - 1] + diffVert);//额外增加的为了扩张面的点
        tris.Add(vertIndex - 1);
        tris.Add(vertIndex + 1);
        tris.Add(vertIndex);
        ++vertIndex;

        // Each pass adds the next vertex on each side, one step further out, and two triangles
        // with opposite winding order; m_count 0 adds only the first triangle.
        for (int i = 0; i < m_count; ++i)
        {
            endVert = endVert + diffVert;
            verts.Add(endVert);
            tris.Add(vertIndex - 1);
            tris.Add(vertIndex);
            tris.Add(vertIndex + 1);
            ++vertIndex;

            verts.Add(verts[vertIndex - 1] + diffVert);
            tris.Add(vertIndex - 1);
            tris.Add(vertIndex + 1);
            tris.Add(vertIndex);
            ++vertIndex;
        }

        mesh.vertices = verts.ToArray();
        mesh.triangles = tris.ToArray();
        mesh.RecalculateNormals();
        mesh.RecalculateTangents();
        m_filter.mesh = mesh;
    }
}
