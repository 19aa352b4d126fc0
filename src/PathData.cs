/*
 * Stores a path as an ordered array of points plus optional bezier records for individual
 * segments. Every edit builds a new array one larger or smaller and assigns it back, so references
 * held to the old array keep the old contents. Inserting or removing a point also renumbers the
 * m_index of the bezier records, and removing a point deletes the records keyed to it. None of
 * these methods updates m_totalLength or m_lengths, which PathSimulation reads as the path and
 * segment lengths.
 */
using System;
using UnityEngine;

public class PathData : MonoBehaviour
{
    public float m_totalLength;
    public Vector3[] m_points = new Vector3[0];
    /// <summary>
    /// Read by PathSimulation as the length of segment i, the segment from point i to point i+1.
    /// </summary>
    public float[] m_lengths = new float[0];
    /// <summary>
    /// PathSimulation adds these to a dictionary keyed by m_index, so each m_index must be unique.
    /// </summary>
    public UPathBezierData[] m_bezierDatas = new UPathBezierData[0];

    [Serializable]
    public class UPathBezierData
    {
        public int m_index;
        public Vector3 m_point;
        /// <summary>
        /// Inner points walked in order from point m_index to point m_index+1. m_bezierLengths
        /// holds the leg lengths: leg 0 starts at the path point and the last leg ends at the next
        /// path point.
        /// </summary>
        public Vector3[] m_bezierPoints = new Vector3[0];
        public float[] m_bezierLengths = new float[0];
    }

    public void AddPoint(Vector3 point)
    {
        var newPoints = new Vector3[m_points.Length + 1];
        for (var i = 0; i < newPoints.Length - 1; i++)
        {
            newPoints[i] = m_points[i];
        }

        newPoints[newPoints.Length - 1] = point;
        m_points = newPoints;
    }

    /// <summary>
    /// index runs from 0 to m_points.Length, where m_points.Length appends. When the loop reaches
    /// the insert slot, records with m_index at or above index-1 are raised by one. For example,
    /// Insert(2, p) on four points shifts the records with m_index 1 and up.
    /// </summary>
    public void Insert(int index, Vector3 point)
    {
        var newPoints = new Vector3[m_points.Length + 1];
        var offset = 0;

        for (var newPointIndex = 0; newPointIndex < newPoints.Length; newPointIndex++)
        {
            if (newPointIndex == index)
            {
                newPoints[newPointIndex] = point;
                offset++;
                for (var bezierIndex = 0; bezierIndex < m_bezierDatas.Length; bezierIndex++)
                {
                    if (m_bezierDatas[bezierIndex].m_index >= index - 1)
                    {
                        m_bezierDatas[bezierIndex].m_index += 1;
                    }
                }
            }
            else
            {
                newPoints[newPointIndex] = m_points[newPointIndex - offset];
            }
        }

        m_points = newPoints;
    }

    /// <summary>
    /// Indexes at or past the end are ignored. Every other point is copied into an array one
    /// shorter.
    /// </summary>
    public void RemovePoint(int index)
    {
        if (index >= m_points.Length)
        {
            return;
        }

        var newPoints = new Vector3[m_points.Length - 1];
        for (int i = 0, j = 0; i < m_points.Length; ++i)
        {
            if (i == index)
            {
                // Records past the removed point move down by one. A record on the removed point
                // is deleted, and the post-decrement makes the loop revisit the slot that
                // RemoveBezier's shorter array shifted the next record into.
                for (var bezierIndex = 0; bezierIndex < m_bezierDatas.Length; bezierIndex++)
                {
                    if (m_bezierDatas[bezierIndex].m_index > index)
                    {
                        m_bezierDatas[bezierIndex].m_index -= 1;
                    }
                    else if (m_bezierDatas[bezierIndex].m_index == index)
                    {
                        // 删除该点贝塞尔曲线
                        RemoveBezier(bezierIndex--);
                    }
                }
            }
            else
            {
                newPoints[j++] = m_points[i];
            }
        }

        m_points = newPoints;
    }

    /// <summary>
    /// The record is appended only when m_index names an existing point; otherwise it is dropped
    /// silently. Records stay in insertion order and are not sorted by m_index.
    /// </summary>
    public void AddBezier(UPathBezierData bezierData)
    {
        if (bezierData.m_index >= m_points.Length)
        {
            return;
        }

        var newBezierList = new UPathBezierData[m_bezierDatas.Length + 1];
        for (var i = 0; i < newBezierList.Length - 1; i++)
        {
            newBezierList[i] = m_bezierDatas[i];
        }

        newBezierList[newBezierList.Length - 1] = bezierData;
        m_bezierDatas = newBezierList;
    }

    /// <summary>
    /// Indexes at or past the end are ignored, and the remaining records keep their order.
    /// </summary>
    public void RemoveBezier(int index)
    {
        if (index >= m_bezierDatas.Length)
        {
            return;
        }

        var newBezierList = new UPathBezierData[m_bezierDatas.Length - 1];
        for (int i = 0, j = 0; i < m_bezierDatas.Length; ++i)
        {
            if (i == index)
            {
                continue;
            }

            newBezierList[j++] = m_bezierDatas[i];
        }

        m_bezierDatas = newBezierList;
    }
}
