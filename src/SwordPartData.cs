/*
 * Wraps one piece of a sword mesh so that its vertices and second UV set can be edited at runtime.
 * SwordPartRoot tags a transform with a part type and direction. SwordPartData clones that
 * transform's mesh, shares the clone with the mirror child, picks a material by direction, and
 * sorts vertex indices within a valid range into top, bottom and sharp sets by parity. Callers
 * change Vertices or Uvs and then call Refresh, while Reset restores uv2 from the mesh's own UVs.
 * Node is a per-vertex record that keeps original and changed positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Node
{
    public readonly int swordIndex; //剑的片段下标
    public readonly int vertexId; //点id
    public readonly bool isSharp;

    public readonly Vector3 origin;
    public Vector3 origin_changed;

    public Vector3 real;
    public Vector3 real_changed;
    public float real_depth;

    public Node(int swordIndex, int vertexId, Vector3 origin, Vector3 real, bool isSharp)
    {
        this.swordIndex = swordIndex;
        this.vertexId = vertexId;
        // The changed copies start equal to the originals; Vector3 is a struct, so later edits to
        // them leave origin and real untouched.
        this.origin = this.origin_changed = origin;
        this.real = this.real_changed = real;
        this.isSharp = isSharp;
    }
}



public class SwordPartRoot
{
    public ESwordDirection m_direction;
    public ESwordPartType m_partType;
    public Transform m_root;
    public SwordPartRoot(Transform root, ESwordPartType partType, ESwordDirection direction)
    {
        m_root = root;
        m_partType = partType;
        m_direction = direction;
    }
}
public class SwordPartData : ISwordPart
{
    public int Index { get; }
    public Transform Root { get; }
    public Transform Mirror { get; }
    public ESwordDirection Direction { get; }
    public ESwordPartType PartType { get; }
    public Vector3[] Vertices { get; }
    public Vector2[] Uvs { get; private set; }
    public Mesh Mesh { get; }
    private readonly Vector2Int m_validBound;

    public SwordPartData(int index, SwordPartRoot partRoot, Vector2Int bound)
    {
        Index = index;
        Root = partRoot.m_root;
        Direction = partRoot.m_direction;
        PartType = partRoot.m_partType;
        MeshFilter mf = Root.GetComponent<MeshFilter>();
        // Cloning the shared mesh keeps vertex edits off the asset and off other objects that use
        // it.
        Mesh mesh = GameObject.Instantiate(mf.sharedMesh);
        mf.sharedMesh = mesh;
        Vertices = mesh.vertices;
        // Uvs is a working copy of uv; uv2 starts equal to it, and it is what later UV edits
        // change.
        Uvs = mesh.uv;
        mesh.uv2 = Uvs;
        Mesh = mesh;
        m_validBound = bound;

        //镜像
        Mirror = Root.GetChild(0);
        // The first child shows the same cloned mesh, so every edit appears on both sides.
        Mirror.GetComponent<MeshFilter>().sharedMesh = mesh;
        // Top and Bottom (and Front, an alias of Top) get the side material, and Center gets the
        // base one.
        switch (Direction)
        {
            case ESwordDirection.Top:
            case ESwordDirection.Bottom:
                Renderer rendererSide = Root.GetComponent<Renderer>();
                Material material = GameManager.Instance.SideMat;
                Mirror.GetComponent<Renderer>().sharedMaterial = material;
                rendererSide.sharedMaterial = material;
                break;
            case ESwordDirection.Center:
                Renderer rendererFace = Root.GetComponent<Renderer>();
                material = GameManager.Instance.BaseMat;
                Mirror.GetComponent<Renderer>().sharedMaterial = material;
                rendererFace.sharedMaterial = material;
                break;
        }
    }


    public static bool IsTop(int i)
    {
        // Even vertex indices count as the top row and odd ones as the bottom, e.g. 4 is top and 5
        // is bottom.
        return i % 2 == 0;
    }
    public static bool IsBottom(int i)
    {
        return !IsTop(i);
    }

    /// <summary>
    /// 获取上半部分（双面图的话，获取正面）
    /// </summary>
    public List<int> GetTopPart()
    {
        List<int> result = new List<int>();
        switch (Direction)
        {
            case ESwordDirection.Top:
                // The bound is inclusive: with (2, 5), a Top part gives 2, 3, 4, 5 and a Center
                // part only 2 and 4.
                for (int i = m_validBound.x; i <= m_validBound.y; i++)
                {
                    result.Add(i + 0);
                }
                break;
            case ESwordDirection.Center:
                for (int i = m_validBound.x; i <= m_validBound.y; i++)
                {
                    if (IsTop(i))
                        result.Add(i);
                }
                break;
            case ESwordDirection.Bottom:
                break;
        }
        return result;
    }
    /// <summary>
    /// 获取下半部分（双面图的话，获取反面）
    /// </summary>
    public List<int> GetBottomPart()
    {
        List<int> result = new List<int>();
        switch (Direction)
        {
            case ESwordDirection.Bottom:
                for (int i = m_validBound.x; i <= m_validBound.y; i++)
                {
                    result.Add(i + 0);
                }
                break;
            case ESwordDirection.Center:
                for (int i = m_validBound.x; i <= m_validBound.y; i++)
                {
                    if (IsBottom(i))
                        result.Add(i);
                }
                break;
            case ESwordDirection.Top:
                break;
        }
        return result;
    }
    public List<int> GetTopSharpPart()
    {
        List<int> points = new List<int>();

        if (PartType == ESwordPartType.Sharp)
        {
            if (Direction == ESwordDirection.Top)
            {
                // A sharp top piece's edge is its odd row, so bound (0, 3) gives 1 and 3. A Body
                // part instead gives its even row in any direction, and Normal parts give none.
                for (int i = m_validBound.x; i <= m_validBound.y; i++)
                {
                    if (IsBottom(i))
                        points.Add(i);
                }
            }
        }
        else if (PartType == ESwordPartType.Body)
        {
            for (int i = m_validBound.x; i <= m_validBound.y; i++)
            {
                if (IsTop(i))
                    points.Add(i);
            }
        }
        return points;
    }
    public List<int> GetBottomSharpPart()
    {
        List<int> points = new List<int>();
        if (PartType == ESwordPartType.Sharp)
        {
            // This mirrors the top case: a sharp bottom piece's edge is its even row, and a Body
            // part's is its odd row.
            if (Direction == ESwordDirection.Bottom)
                for (int i = m_validBound.x; i <= m_validBound.y; i++)
                {
                    if (IsTop(i))
                    {
                        points.Add(i);
                    }
                }
        }
        else if (PartType == ESwordPartType.Body)
        {
            for (int i = m_validBound.x; i <= m_validBound.y; i++)
            {
                if (IsBottom(i))
                    points.Add(i);
            }
        }
        return points;
    }

    public bool IsSharp(int id)
    {
        // This matches the sharp sets for Sharp parts only; Body parts are never reported here,
        // even though the lists include their rows.
        return PartType == ESwordPartType.Sharp && ((Direction == ESwordDirection.Top && IsBottom(id)) ||
            (Direction == ESwordDirection.Bottom && IsTop(id)));
    }


    /// <summary>
    /// 应用改变
    /// </summary>
    public void Refresh()
    {
        // Vertices is the array the mesh reads from; edits to it show only after this reassignment.
        Mesh.vertices = Vertices;
        // uv2 carries the edited UVs, while uv keeps the originals that Reset goes back to.
        Mesh.uv2 = Uvs;
        Mesh.RecalculateNormals();
    }

    /// <summary>
    /// 重置模型
    /// </summary>
    public void Reset()
    {
        // Only UVs are restored; Vertices keep their edits.
        Uvs = Mesh.uv;
        Mesh.uv2 = Uvs;
    }
}
