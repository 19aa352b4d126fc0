/*
 * Walks a path by distance or by 0..1 progress and returns a position, plus a facing rotation for
 * the transform variants. It is built either from a PathData, copying its points and lengths and
 * sharing its bezier records, or from a transform's children, whose straight segments it measures
 * itself. Each query peels whole segment lengths off the distance to find the segment and the
 * remainder. If that segment has a bezier record, it peels the leg lengths the same way and moves
 * in a straight line along the chosen leg. The cached variants keep results in two dictionaries
 * keyed by distance times precision until ClearCache.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathSimulation
{
    /// <summary>
    /// Total length; a progress of 1 maps to this distance.
    /// </summary>
    private readonly float m_length;
    private readonly Vector3[] m_pathWps;
    private readonly float[] m_pathLengths;
    /// <summary>
    /// Keyed by segment start index. Dictionary.Add in the constructor throws if two records share
    /// an index.
    /// </summary>
    private readonly Dictionary<int, PathData.UPathBezierData> m_pathBezierMap = new Dictionary<int, PathData.UPathBezierData>();

    /// <summary>
    /// Distances in the same 1/precision bucket share one entry. At precision 100, distances 3.401
    /// and 3.409 both use key 340 and get whichever result was computed first.
    /// </summary>
    private readonly Dictionary<int, Vector3> m_pointCache = new Dictionary<int, Vector3>();
    private readonly Dictionary<int, Quaternion> m_rotationCache = new Dictionary<int, Quaternion>();

    /// <summary>
    /// Points and lengths are copied element by element, so later edits to the PathData arrays are
    /// not seen here. m_length is taken from m_totalLength, not summed.
    /// </summary>
    public PathSimulation(PathData path)
    {
        m_length = path.m_totalLength;

        m_pathWps = new Vector3[path.m_points.Length];
        for (var i = 0; i < m_pathWps.Length; i++)
        {
            m_pathWps[i] = path.m_points[i];
        }

        m_pathLengths = new float[path.m_lengths.Length];
        for (var i = 0; i < m_pathLengths.Length; i++)
        {
            m_pathLengths[i] = path.m_lengths[i];
        }

        for (var i = 0; i < path.m_bezierDatas.Length; i++)
        {
            var bezierData = path.m_bezierDatas[i];
            // 拷贝的是引用, 防止浪费内存
            m_pathBezierMap.Add(bezierData.m_index, bezierData);
        }
    }

    /// <summary>
    /// Uses each child's world position in sibling order as a waypoint and sums the straight
    /// distances, with no bezier records. For example, children at (0,0,0), (3,0,0) and (3,4,0)
    /// give lengths 3 and 4 and a total of 7. The root needs at least one child, because the
    /// lengths array is sized childCount - 1.
    /// </summary>
    public PathSimulation(Transform root)
    {
        m_pathWps = new Vector3[root.childCount];
        for (var i = 0; i < root.childCount; i++)
        {
            m_pathWps[i] = root.GetChild(i).position;
        }

        m_pathLengths = new float[m_pathWps.Length - 1];
        for (var i = 0; i < m_pathWps.Length - 1; i++)
        {
            var length = (m_pathWps[i] - m_pathWps[i + 1]).magnitude;
            m_pathLengths[i] = length; 
            m_length += length;
        }
    }

    public Vector3[] PathWps => m_pathWps;

    public float Length => m_length;

    public void ClearCache()
    {
        m_pointCache.Clear();
        m_rotationCache.Clear();
    }

    /// <summary>
    /// Progress is scaled linearly and not clamped, so 0.5 on a path of length 7 queries distance
    /// 3.5.
    /// </summary>
    public void GetPointByProgress(float progress, out Vector3 point)
    {
        GetPoint(progress * m_length, out point);
    }

    public void GetTransformByProgress(float progress, out Vector3 point, out Quaternion rotation)
    {
        GetTransform(progress * m_length, out point, out rotation);
    }

    public void GetPointCacheByProgress(float progress, out Vector3 point, int precision = 100)
    {
        GetPointCache(progress * m_length, out point, precision);
    }

    public void GetTransformCacheByProgress(float progress, out Vector3 point, out Quaternion rotation, int precision = 100)
    {
        GetTransformCache(progress * m_length, out point, out rotation, precision);
    }

    /// <summary>
    /// Finds the segment index and remainder, then delegates to the private overload, which also
    /// handles the end of the path.
    /// </summary>
    public void GetPoint(float distance, out Vector3 point)
    {
        int index;
        CalculateIndexAndDistance_Path(out index, ref distance);

        GetPoint(index, distance, out point);
    }

    // 已知路径总长度，走过多少距离，求目标点
    public void GetTransform(float distance, out Vector3 point, out Quaternion rotation)
    {
        int index;
        CalculateIndexAndDistance_Path(out index, ref distance);
        // 已到结尾
        if (index == m_pathWps.Length - 1)
        {
            point = m_pathWps[m_pathWps.Length - 1];
            // At the end, the rotation faces along the last straight segment and ignores any
            // bezier on it. This needs at least two waypoints.
            rotation = Quaternion.LookRotation(m_pathWps[m_pathWps.Length - 1] - m_pathWps[m_pathWps.Length - 2]);
        }
        else
        {
            GetTransform(index, distance, out point, out rotation);
        }
    }

    public void GetPointCache(float distance, out Vector3 point, int precision = 100)
    {
        // The key is the distance truncated toward zero after scaling by precision.
        var k = (int)(distance * precision);
        if (!m_pointCache.ContainsKey(k))
        {
            int index;
            CalculateIndexAndDistance_Path(out index, ref distance);

            GetPoint(index, distance, out point);
            m_pointCache[k] = point;
        }
        else
        {
            point = m_pointCache[k];
        }
    }

    public void GetTransformCache(float distance, out Vector3 point, out Quaternion rotation, int precision = 100)
    {
        var k = (int)(distance * precision);
        // Both caches are checked because GetPointCache fills only m_pointCache. A key found only
        // there is recomputed here, and both entries are written.
        if (!m_pointCache.ContainsKey(k) || !m_rotationCache.ContainsKey(k))
        {
            int index;
            CalculateIndexAndDistance_Path(out index, ref distance);
            // 已到结尾
            if (index == m_pathWps.Length - 1)
            {
                m_pointCache[k] = point = m_pathWps[m_pathWps.Length - 1];
                m_rotationCache[k] = rotation = Quaternion.LookRotation(m_pathWps[m_pathWps.Length - 1] - m_pathWps[m_pathWps.Length - 2]);
            }
            else
            {
                GetTransform(index, distance, out point, out rotation);
                m_pointCache[k] = point;
                m_rotationCache[k] = rotation; 
            }
        }
        else
        {
            point = m_pointCache[k];
            rotation = m_rotationCache[k];
        }
    }

    /// <summary>
    /// Picks the straight leg the remainder falls on and moves that far from the leg start along
    /// its direction. On a bezier segment, leg 0 runs from the waypoint to the first bezier point
    /// and middle legs join consecutive bezier points. The leg whose index reaches the last length
    /// entry runs from the last bezier point to the next waypoint.
    /// </summary>
    private void GetPoint(int index, float distance, out Vector3 point)
    {
        Vector3 startPoint, endPoint;
        PathData.UPathBezierData bezierData;
        // 已到结尾
        if (index == m_pathWps.Length - 1)
        {
            point = m_pathWps[m_pathWps.Length - 1];
            return;
        }

        // 找到当前路段的信息
        if (m_pathBezierMap.TryGetValue(index, out bezierData))
        {
            int bezierIndex;
            CalculateIndexAndDistance_Bezier(bezierData.m_bezierLengths, out bezierIndex, ref distance);
            if (bezierIndex == 0)
            {
                startPoint = m_pathWps[index];
                endPoint = bezierData.m_bezierPoints[bezierIndex];
            }
            else if (bezierIndex >= bezierData.m_bezierLengths.Length - 1)
            {
                startPoint = bezierData.m_bezierPoints[bezierData.m_bezierPoints.Length - 1];
                endPoint = m_pathWps[index + 1];
            }
            else
            {
                startPoint = bezierData.m_bezierPoints[bezierIndex - 1];
                endPoint = bezierData.m_bezierPoints[bezierIndex];
            }
        }
        else
        {
            startPoint = m_pathWps[index];
            endPoint = m_pathWps[index + 1];
        }

        // The search stops once the remainder is within 0.01 of a leg length, so the point can lie
        // up to 0.01 past the leg end. A zero-length leg gives a zero direction, which leaves the
        // point at the leg start.
        var dir = (endPoint - startPoint).normalized;
        point = startPoint + dir * distance;
    }

    /// <summary>
    /// Uses the same leg choice as the private GetPoint and adds a rotation looking along the leg.
    /// It has no end-of-path check, so callers must handle the last-waypoint index first, as both
    /// public transform methods do.
    /// </summary>
    private void GetTransform(int index, float distance, out Vector3 point, out Quaternion rotation)
    {
        Vector3 startPoint, endPoint;
        PathData.UPathBezierData bezierData;

        // 找到当前路段的信息
        if (m_pathBezierMap.TryGetValue(index, out bezierData))
        {
            int bezierIndex;
            CalculateIndexAndDistance_Bezier(bezierData.m_bezierLengths, out bezierIndex, ref distance);
            if (bezierIndex == 0)
            {
                startPoint = m_pathWps[index];
                endPoint = bezierData.m_bezierPoints[bezierIndex];
            }
            else if (bezierIndex >= bezierData.m_bezierLengths.Length - 1)
            {
                startPoint = bezierData.m_bezierPoints[bezierData.m_bezierPoints.Length - 1];
                endPoint = m_pathWps[index + 1];
            }
            else
            {
                startPoint = bezierData.m_bezierPoints[bezierIndex - 1];
                endPoint = bezierData.m_bezierPoints[bezierIndex];
            }
        }
        else
        {
            startPoint = m_pathWps[index];
            endPoint = m_pathWps[index + 1];
        }

        var dir = (endPoint - startPoint).normalized;
        point = startPoint + dir * distance;
        rotation = Quaternion.LookRotation(dir);
    }

    // 已知路径总长度，走过多少距离，根据测试结果而得
    // 求路段的终点索引
    private void CalculateIndexAndDistance_Path(out int index, ref float distance)
    {
        index = 0;
        while (index < m_pathLengths.Length)
        {
            var diff = distance - m_pathLengths[index];
            if (diff <= 0.01f)
            {
                break;
            }

            distance = diff;
            index++;
        }
    }

    /// <summary>
    /// Peels a bezier segment's leg lengths the same way, starting from the distance already
    /// travelled into that path segment. An index equal to lengths.Length falls into the caller's
    /// last-leg branch.
    /// </summary>
    private void CalculateIndexAndDistance_Bezier(float[] lengths, out int index, ref float distance)
    {
        index = 0;
        while (index < lengths.Length)
        {
            var diff = distance - lengths[index];
            if (diff <= 0.01f)
            {
                break;
            }

            distance = diff;
            index++;
        }
    }
}
