/*
 * Builds a three-part sword from the Top, Center and Bottom meshes under a Model child, and keeps
 * one cached Node per mesh vertex. Each node holds an origin (mesh-space) position and a real
 * position, which is offset, scaled and rotated. Init must run before anything else: it reads the
 * stage settings, creates the parts, fills the node list, links edge vertices to interior ones in
 * the follow map, and measures the sword and vertex lengths. After that, the queries return node
 * lists, index bounds and nose lines, while RefreshNode and ResetNode recompute real positions
 * from the transform's current rotation.
 */
using System;
using System.Collections.Generic;
using RalriDor;
using UnityEngine;
using Random = System.Random;

public class SwordData : ISword
{
	public const int PART_COUNT = 3;

	public readonly Transform transform;
	public readonly GameObject gameObject;

	/// <summary>
	/// Read from localScale once in the constructor, so OriginToReal does not pick up later scale
	/// changes.
	/// </summary>
	public readonly Vector3 size; 				// 每一刀的比例大小
	public float m_brickTop = -0.2f;            // 砖块上方x边界
	public float m_brickBottom = 0.2f;             // 砖块下方x边界
	public float m_brickWidth = 0.4f;            // 砖块z宽高
	public float m_brickThickness = 0.02f;          // 砖块y宽高
	public Vector3 m_swordOffset;                // 刀子偏移
	/// <summary>
	/// Both lengths stay at -1 until Init measures them.
	/// </summary>
	private float m_swordLength = -1;

	private float m_vertexLength = -1;

	public int m_noseRange = 5;
	public float m_swordMinProgress = 0;
	public float m_noseMinHeight = 0;

	/// <summary>
	/// 尖端的部分数
	/// </summary>
	private int m_sharpPartCount = 0;

	/// <summary>
	/// 刀身顶点数据
	/// </summary>
	private ISwordPart[] m_swordParts;

	/// <summary>
	/// 方向索引刀身
	/// </summary>
	private readonly Dictionary<ESwordDirection, ISwordPart> m_directionPartMap = new Dictionary<ESwordDirection, ISwordPart>();

	/// <summary>
	/// Keyed by the interior node that edge nodes follow; each list holds the edge nodes that
	/// AddNodeToFollowMap linked to that target.
	/// </summary>
	private readonly Dictionary<Node, List<Node>> m_followDataMap = new Dictionary<Node, List<Node>>();

	/// <summary>
	/// Keyed by swordIndex * 10000 + vertexId, so part 2 vertex 37 becomes 20037; keys stay
	/// distinct while vertex ids are below 10000.
	/// </summary>
	private readonly Dictionary<int, Node> m_nodeCacheMap = new Dictionary<int, Node>();

	/// <summary>
	/// Holds every node created in Init, in part-then-vertex order; RefreshNode and ResetNode walk
	/// this list.
	/// </summary>
	private readonly List<Node> m_nodeList = new List<Node>();

	/// <summary>
	/// 当前可用下标范围, 闭区间
	/// </summary>
	public Vector2Int ValidBound { get; private set; }

	/// <summary>
	/// 当前可用下标范围, 闭区间
	/// </summary>
	public Vector2Int ValidBound_Changed { get; set; }

	public SwordData(Transform root)
	{
		this.transform = root;
		this.gameObject = root.gameObject;
		this.size = this.transform.localScale;
	}

	public void Init(ESharpData sharpData, StageDataItem stageData)
	{
		this.m_brickThickness = stageData.thickness;
		this.m_swordMinProgress = stageData.min_length;
		this.m_noseRange = stageData.nose_range;
		this.m_noseMinHeight = stageData.nose_height;
		// The brick is centered on zero, so a width of 0.4 gives a top of 0.2 and a bottom of
		// -0.2.
		this.m_brickTop = stageData.width / 2f;
		this.m_brickBottom = -stageData.width / 2f;
		this.m_brickWidth = stageData.width;

		SwordPartRoot[] partRoots = new SwordPartRoot[PART_COUNT];
		var model = this.transform.Find("Model");
		// Top and Bottom become sharp only when their flag bit is set in sharpData; Center is
		// always Body.
		partRoots[0] = new SwordPartRoot(model.Find("Top"), (sharpData & ESharpData.Top) != 0 ? ESwordPartType.Sharp : ESwordPartType.Normal, ESwordDirection.Top);
		partRoots[1] = new SwordPartRoot(model.Find("Center"), ESwordPartType.Body, ESwordDirection.Center);
		partRoots[2] = new SwordPartRoot(model.Find("Bottom"), (sharpData & ESharpData.Bottom) != 0 ? ESwordPartType.Sharp : ESwordPartType.Normal, ESwordDirection.Bottom);
		m_swordOffset = model.localPosition;

		m_swordParts = new ISwordPart[PART_COUNT];
		for (int i = 0; i < PART_COUNT; i++)
		{
			SwordPartRoot root = partRoots[i];
			MeshFilter meshFilter = root.m_root.GetComponentInChildren<MeshFilter>();
			// The first four and last four vertices are edge vertices, so a 252-vertex mesh gives
			// the closed range 4..247. Both bounds are assigned on every pass, so after the loop
			// they hold the Bottom mesh's range.
			Vector2Int vertexBound = new Vector2Int(4, meshFilter.sharedMesh.vertices.Length - 4 - 1);
			this.ValidBound_Changed = vertexBound;
			this.ValidBound = vertexBound;
			SwordPartData part = new SwordPartData(i, root, this.ValidBound);
			if (part.PartType == ESwordPartType.Sharp)
			{
				m_sharpPartCount++;
			}
			m_directionPartMap.Add(part.Direction, part);
			m_swordParts[i] = part;

			for (int j = 0; j < part.Vertices.Length; j++)
			{
				// Creating the nodes here fills the cache, so later GetNode calls with the same
				// ids return these same objects.
				m_nodeList.Add(GetNode(i, j));
			}
		}

		// 构造坐标映射关系
		for (int i = 0; i < PART_COUNT; i++)
		{
			Vector2Int bound = this.ValidBound;

			// 左侧边线
			AddNodeToFollowMap(GetNode(i, 0), GetNode(i, bound.x));
			// For the Top part, vertices 1 and 2 follow the Bottom part's x+1 vertex; for the
			// other parts, they follow the Top part's.
			AddNodeToFollowMap(GetNode(i, 1), GetNode(i == 0 ? 2 : 0, bound.x + 1));
			AddNodeToFollowMap(GetNode(i, 2), GetNode(i == 0 ? 2 : 0, bound.x + 1));
			AddNodeToFollowMap(GetNode(i, 3), GetNode(i, bound.x + 1));

			// 右侧边线
			AddNodeToFollowMap(GetNode(i, bound.y + 1), GetNode(i, bound.y - 1));
			AddNodeToFollowMap(GetNode(i, bound.y + 2), GetNode(i, bound.y));
			AddNodeToFollowMap(GetNode(i, bound.y + 3), GetNode(i == 0 ? 2 : 0, bound.y));
			AddNodeToFollowMap(GetNode(i, bound.y + 4), GetNode(i, bound.y));
		}

		//计算实际刀身长度
		float originTop = 999, originBottom = -999;
		for (int i = 0; i < PART_COUNT; i++)
		{
			// Top is the smallest origin y at each part's first valid vertex, and bottom is the
			// largest origin y at each part's last valid vertex, taken across all three parts.
			originTop = Mathf.Min(originTop, GetNode(i, ValidBound.x).origin.y);
			originBottom = Mathf.Max(originBottom, GetNode(i, ValidBound.y).origin.y);
		}
		// Length is measured along real x after OriginToReal, so it depends on the rotation the
		// transform has when Init runs.
		m_swordLength = Mathf.Abs(OriginToReal(new Vector3(0, originTop)).x - OriginToReal(new Vector3(0, originBottom)).x);

		originTop = GetNode(0, ValidBound.x).origin.y;
		originBottom = GetNode(0, ValidBound.x + 2).origin.y;
		// Real-x distance across two vertex steps of the Top part, starting at its first valid
		// vertex.
		m_vertexLength = Mathf.Abs(OriginToReal(new Vector3(0, originTop)).x - OriginToReal(new Vector3(0, originBottom)).x);
	}

	public Vector3 OriginToReal(Vector3 origin)
	{
		return OriginToReal(this.transform.rotation, this.size, origin, this.m_swordOffset);
	}

	public Vector3 RealToOrigin(Vector3 real)
	{
		return RealToOrigin(this.transform.rotation, this.size, real, this.m_swordOffset);
	}

	/// <summary>
	/// The offset is added before scaling, then the result is rotated; for example, origin (0, 0.1,
	/// 0), offset (0, 0.1, 0), scale 2 and no rotation give (0, 0.4, 0).
	/// </summary>
	public static Vector3 OriginToReal(Quaternion rotation, Vector3 size, Vector3 origin, Vector3 offset)
	{
		origin += offset;
		origin.x *= size.x;
		origin.y *= size.y;
		origin.z *= size.z;
		return rotation * origin;
	}

	/// <summary>
	/// Undoes OriginToReal in reverse order; a zero scale component yields infinite or NaN
	/// coordinates.
	/// </summary>
	public static Vector3 RealToOrigin(Quaternion rotation, Vector3 size, Vector3 real, Vector3 offset)
	{
		real = Quaternion.Inverse(rotation) * real;
		real.x /= size.x;
		real.y /= size.y;
		real.z /= size.z;
		return real - offset;
	}

	public ISwordPart FindPart(ESwordDirection direction)
	{
		// The Dictionary indexer throws KeyNotFoundException when no part was registered with that
		// direction.
		return m_directionPartMap[direction];
	}

	public ISwordPart FindPart(ESwordPartType partType)
	{
		// Returns the first match in Top, Center, Bottom order, or null when no part has that
		// type.
		for (int i = 0; i < PART_COUNT; i++)
		{
			if (m_swordParts[i].PartType == partType)
			{
				return m_swordParts[i];
			}
		}
		return null;
	}

	/// <summary>
	/// 获取尖端的部分数
	/// </summary>
	public int GetSharpPartCount()
	{
		return m_sharpPartCount;
	}

	/// <summary>
	/// 获取顶部顶点集合
	/// </summary>
	public List<Node> GetTopNodeList()
	{
		// Concatenates the nodes for each part's top indices, in part order; the part decides
		// which indices count as top.
		List<Node> list = new List<Node>();
		for (int i = 0; i < PART_COUNT; i++)
		{
			ISwordPart part = m_swordParts[i];
			List<int> vertex = part.GetTopPart();
			for (int k = 0; k < vertex.Count; k++)
			{
				Node node = GetNode(i, vertex[k]);
				list.Add(node);
			}
		}
		return list;
	}

	/// <summary>
	/// 获取底部顶点集合
	/// </summary>
	public List<Node> GetBottomNodeList()
	{
		// Same walk as GetTopNodeList, using each part's bottom indices.
		List<Node> list = new List<Node>();
		for (int i = 0; i < PART_COUNT; i++)
		{
			ISwordPart part = m_swordParts[i];
			List<int> vertex = part.GetBottomPart();
			for (int k = 0; k < vertex.Count; k++)
			{
				Node node = GetNode(i, vertex[k]);
				list.Add(node);
			}
		}
		return list;
	}

	/// <summary>
	/// 获取顶部尖端顶点集合
	/// </summary>
	public List<Node> GetTopSharpNodeList()
	{
		List<Node> list = new List<Node>();
		for (int i = 0; i < PART_COUNT; i++)
		{
			ISwordPart part = m_swordParts[i];
			List<int> vertex = part.GetTopSharpPart();
			for (int k = 0; k < vertex.Count; k++)
			{
				Node node = GetNode(i, vertex[k]);
				list.Add(node);
			}
		}
		return list;
	}

	/// <summary>
	/// 获取底部尖端顶点集合
	/// </summary>
	public List<Node> GetBottomSharpNodeList()
	{
		List<Node> list = new List<Node>();
		for (int i = 0; i < PART_COUNT; i++)
		{
			ISwordPart part = m_swordParts[i];
			List<int> vertex = part.GetBottomSharpPart();
			for (int k = 0; k < vertex.Count; k++)
			{
				Node node = GetNode(i, vertex[k]);
				list.Add(node);
			}
		}
		return list;
	}

	public float NoseStartLine
	{
		get
		{
			// Reads part 0 at the changed bound; with a changed bound of (4, 247) and a nose range
			// of 5 it uses index 237. The index is clamped to x when the range would run past the
			// start, and a non-positive range gives 0.
			return m_noseRange <= 0 ? 0 : GetNode(0, Mathf.Max(ValidBound_Changed.y - (2 * m_noseRange), ValidBound_Changed.x)).real_changed.z;
		}
	}

	public float NoseEndLine
	{
		get
		{
			// The z value of part 0's last changed valid vertex, taken in changed real space.
			return m_noseRange <= 0 ? 0 : GetNode(0, ValidBound_Changed.y).real_changed.z;
		}
	}

	public float SwordLength
	{
		get
		{
			return m_swordLength;
		}
	}

	public float VertexLength
	{
		get
		{
			return m_vertexLength;
		}
	}

	public Vector2Int GetValidBound(EOperateFace face, bool origin = true)
	{
		return GetValidBound(face.IsFront(), origin);
	}

	public Vector2Int GetValidBound(bool isFront, bool origin = true)
	{
		// Front faces drop the last index and back faces drop the first; with bound (4, 247),
		// front gives 4..246 and back gives 5..247.
		return new Vector2Int(GetMinIndex(isFront, origin), GetMaxIndex(isFront, origin));
	}

	public int GetMaxIndex(EOperateFace face, bool origin = true)
	{
		return GetMaxIndex(face.IsFront(), origin);
	}

	public int GetMaxIndex(bool isFront, bool origin = true)
	{
		// When origin is true this reads the bound set in Init; when false, it reads the changed
		// bound.
		return (origin ? this.ValidBound : this.ValidBound_Changed).y + (isFront ? -1 : 0);
	}

	public int GetMinIndex(EOperateFace face, bool origin = true)
	{
		return GetMinIndex(face.IsFront(), origin);
	}

	public int GetMinIndex(bool isFront, bool origin = true)
	{
		return (origin ? this.ValidBound : this.ValidBound_Changed).x + (isFront ? 0 : 1);
	}

	public Node GetNode(int swordIndex, int vertexId)
	{
		int hash = swordIndex * 10000 + vertexId;
		if (m_nodeCacheMap.ContainsKey(hash))
		{
			return m_nodeCacheMap[hash];
		}

		ISwordPart part = m_swordParts[swordIndex];
		Vector3 origin = part.Vertices[vertexId];
		// The real position uses the rotation at the time of the first request; RefreshNode
		// updates it later.
		Node node = new Node(swordIndex, vertexId, origin, OriginToReal(origin), part.IsSharp(vertexId));
		m_nodeCacheMap.Add(hash, node);
		return node;
	}

	public void RefreshNode()
	{
		for (int i = 0; i < m_nodeList.Count; i++)
		{
			Node node = m_nodeList[i];
			// Recomputes both real positions with the current rotation, keeping any changed
			// origins.
			node.real = OriginToReal(node.origin);
			node.real_changed = OriginToReal(node.origin_changed);
		}
	}

	public void ResetNode()
	{
		for (int i = 0; i < m_nodeList.Count; i++)
		{
			Node node = m_nodeList[i];
			// Discards changes: real_changed is rebuilt from the unchanged origin, depth is
			// cleared and the changed bound is restored.
			node.real = node.real_changed = OriginToReal(node.origin);
			node.real_depth = 0;
		}
		this.ValidBound_Changed = this.ValidBound;
	}

	public Dictionary<Node, List<Node>> FollowDataMap
	{
		get
		{
			return m_followDataMap;
		}
	}

	private void AddNodeToFollowMap(Node origin, Node target)
	{
		List<Node> targetList;
		// Creates the list the first time a target is seen, so several edge nodes can follow one
		// interior node.
		if (!m_followDataMap.TryGetValue(target, out targetList))
		{
			m_followDataMap[target] = targetList = new List<Node>();
		}
		targetList.Add(origin);
	}

	public ISwordPart[] SwordPartArray
	{
		get
		{
			return m_swordParts;
		}
	}
}
