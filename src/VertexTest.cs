/*
 * Draws an editor gizmo on one mesh vertex of a sword part, converting it with
 * SwordData.OriginToReal using the parent's local position as the offset and the grandparent's
 * local rotation and scale.
 */
using System;
using UnityEngine;

public class VertexTest : MonoBehaviour
{
    [SerializeField] private Vector3 m_originPoint;
    [SerializeField] private Vector3 m_realPoint;
    [SerializeField] [Range(4, 247)] private int m_index = 4;
    [SerializeField] private Color m_color = Color.red;
    [SerializeField] private float m_radius = 0.02f;

    private void OnDrawGizmos()
    {
        MeshFilter mf = GetComponent<MeshFilter>();
        if (mf == null)
            return;
        Transform partRoot = transform.parent;
        Transform root = partRoot.parent;
        Vector3[] vertices = mf.sharedMesh.vertices;
        // The index is clamped to the mesh's vertex range, and both points are written to
        // serialized fields so they show in the inspector.
        m_originPoint = vertices[Mathf.Clamp(m_index, 0, vertices.Length - 1)];
        m_realPoint = SwordData.OriginToReal(root.localRotation, root.localScale, m_originPoint, partRoot.localPosition);
        Gizmos.color = m_color;
        Gizmos.DrawSphere(m_realPoint, m_radius);
    }
}
