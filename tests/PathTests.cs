/*
 * Tests check PathData editing and PathSimulation sampling against segment lengths set by hand.
 * The first test builds a three-point path and checks how inserting and removing points shifts or
 * drops the curve entries keyed by point index. The second test assigns m_lengths and
 * m_totalLength directly, so every expected position follows from those numbers. A PathSimulation
 * is built either from a PathData or from a Transform whose children are the waypoints.
 */
using UnityEngine;
using Xunit;

public class PathTests
{
    /// <summary>
    /// Compares within 0.001 of distance, because sampled positions come from float interpolation
    /// and exact equality would fail on rounding.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"{expected} != {actual}");
    }

    [Fact]
    public void PathDataEditsPointsAndCurves()
    {
        var path = new GameObject("path").AddComponent<PathData>();
        path.AddPoint(Vector3.zero);
        path.AddPoint(new Vector3(10, 0, 0));
        path.AddPoint(new Vector3(10, 0, 10));
        path.AddBezier(new PathData.UPathBezierData { m_index = 1 });
        // Index 5 does not exist on a three-point path, so this entry is expected to be rejected,
        // which leaves a single curve.
        path.AddBezier(new PathData.UPathBezierData { m_index = 5 });
        Assert.Single(path.m_bezierDatas);

        // Inserting at index 1 is expected to move the curve keyed to point 1 up to index 2, along
        // with the point it belongs to.
        path.Insert(1, new Vector3(5, 0, 0));
        Assert.Equal(new Vector3(5, 0, 0), path.m_points[1]);
        Assert.Equal(4, path.m_points.Length);
        Assert.Equal(2, path.m_bezierDatas[0].m_index);

        // Point 2 is the one the shifted curve is keyed to, so its curve is expected to go with
        // it. Removing index 7 is out of range and leaves the three points as they are.
        path.RemovePoint(2);
        Assert.Equal(3, path.m_points.Length);
        Assert.Empty(path.m_bezierDatas);
        path.RemovePoint(7);
        Assert.Equal(3, path.m_points.Length);
        path.AddBezier(new PathData.UPathBezierData { m_index = 0 });
        path.RemoveBezier(0);
        Assert.Empty(path.m_bezierDatas);
    }

    [Fact]
    public void PathSimulationSamplesByDistanceAndProgress()
    {
        var path = new GameObject("path").AddComponent<PathData>();
        path.AddPoint(Vector3.zero);
        path.AddPoint(new Vector3(10, 0, 0));
        path.AddPoint(new Vector3(10, 0, 10));
        // Two legs of 10 each, for a total of 20.
        path.m_lengths = new[] { 10f, 10f };
        path.m_totalLength = 20;

        var sim = new PathSimulation(path);
        // A progress of 0.25 of 20 is a distance of 5, which is halfway along the first leg.
        sim.GetPointByProgress(0.25f, out var point);
        Near(new Vector3(5, 0, 0), point);
        // A distance of 15 is 5 into the second leg, from (10,0,0) toward (10,0,10), so the
        // heading is +z.
        sim.GetTransform(15, out point, out var rotation);
        Near(new Vector3(10, 0, 5), point);
        Near(Vector3.forward, rotation * Vector3.forward);
        sim.GetTransformByProgress(1, out point, out rotation);
        Near(new Vector3(10, 0, 10), point);
        // A distance of 25 is past the total of 20, and the result is expected to clamp to the
        // last point.
        sim.GetPoint(25, out point);
        Near(new Vector3(10, 0, 10), point);
        sim.GetTransformCache(5, out point, out rotation);
        Near(Vector3.right, rotation * Vector3.forward);
        // The point at 5.001 differs slightly from the point at 5, so exact equality holds only if
        // this query is served from the entry cached by the call above.
        sim.GetPointCache(5.001f, out var cached);
        Assert.Equal(point, cached);
        sim.ClearCache();

        // A curve on the first leg: waypoint, one curve point, next waypoint.
        path.AddBezier(new PathData.UPathBezierData
        {
            m_index = 0, m_bezierPoints = new[] { new Vector3(5, 0, 5) }, m_bezierLengths = new[] { 7.071f, 7.071f },
        });
        // The distance from (0,0,0) to (5,0,5) is 5√2 ≈ 7.071, so the curved leg is 14.142 long
        // and the whole path is 24.142.
        path.m_lengths = new[] { 14.142f, 10f };
        path.m_totalLength = 24.142f;
        var curved = new PathSimulation(path);
        // This distance is halfway along the second curve piece, from (5,0,5) to (10,0,0), so the
        // curve is sampled as straight pieces between its points.
        curved.GetPoint(7.071f + 3.5355f, out point);
        Near(new Vector3(7.5f, 0, 2.5f), point);
        // 0.1 × 24.142 = 2.4142, and 2.4142 / 7.071 × 5 ≈ 1.7071 along both x and z on the first
        // piece.
        curved.GetPointCacheByProgress(0.1f, out point);
        Near(new Vector3(1.7071f, 0, 1.7071f), point);

        var root = new GameObject("root").transform;
        root.position = new Vector3(0, 1, 0);
        foreach (var p in new[] { Vector3.zero, new Vector3(3, 4, 0), new Vector3(3, 4, 5) })
        {
            var child = new GameObject("wp").transform;
            child.SetParent(root, false);
            child.localPosition = p;
        }
        // Built from children, the lengths come out as 5 (a 3-4-5 triangle) plus 5, for a total of
        // 10.
        var straight = new PathSimulation(root);
        Assert.Equal(10f, straight.Length, 4);
        // A progress of 0.25 is a distance of 2.5, halfway along the first leg, which gives
        // (1.5,2,0) plus the root's y offset of 1, facing along (3,4,0)/5.
        straight.GetTransformCacheByProgress(0.25f, out point, out rotation);
        Near(new Vector3(1.5f, 3, 0), point);
        Near(new Vector3(0.6f, 0.8f, 0), rotation * Vector3.forward);
    }
}
