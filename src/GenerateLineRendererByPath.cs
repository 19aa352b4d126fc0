/*
 * Editor context-menu tool that samples a PathData at evenly spaced progress values and writes the
 * points into the attached LineRenderer.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class GenerateLineRendererByPath : MonoBehaviour
{
    public PathData path;
    public int count = 20;

    [ContextMenu("生成")]
    void Generate()
    {
        LineRenderer lineRenderer = GetComponent<LineRenderer>();

        if (path == null)
        {
            Debug.LogError("没有Path"); return;
        }

        PathSimulation simulation = new PathSimulation(path);
        Vector3[] points = new Vector3[count+1];
        float len = path.m_totalLength / (count+1);
        // Takes count + 1 samples from progress 0 to 1 inclusive, so count 20 samples every 0.05.
        // Line width is the path length divided by count + 1.
        for(int i = 0; i <= count;++i)
        {
            Vector3 point;
            simulation.GetPointByProgress(1.0f * i / count,out point);
            points[i] = point;
        }

        lineRenderer.positionCount = count+1;
        lineRenderer.startWidth = lineRenderer.endWidth = len;
        lineRenderer.SetPositions(points);
    }
}
