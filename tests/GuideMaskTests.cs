/*
 * Checks that the guide mask draws either one full quad or four bands around a focus hole, and
 * decides where touches are caught. With no camera in the scene, the mask covers its whole rect.
 * Once an orthographic camera exists, the mask leaves a hole over the target's rect. The raycast
 * type and target then decide whether a screen point hits the mask or passes through.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuideMaskTests
{
    [Fact]
    public void GuideMaskDrawsAQuadOrFourBands()
    {
        EngineLoop.Reset();
        var hole = new GameObject("Hole", typeof(RectTransform)).GetComponent<RectTransform>();
        hole.sizeDelta = new Vector2(200, 100);
        hole.position = new Vector3(100, 50, 0);
        var plain = new GameObject("Plain").AddComponent<GuideMask>();
        plain.rectTransform.sizeDelta = new Vector2(1080, 1920);
        plain.SetFocusTarget(hole);
        // The 1080x1920 rect is centred, so its corners sit at ±540 and ±960, and the six indices
        // make two triangles over the whole rect.
        Assert.Equal(new[] { new Vector3(-540, -960), new Vector3(540, 960), new Vector3(540, -960), new Vector3(-540, 960) }, plain.mesh.vertices);
        Assert.Equal(new[] { 0, 1, 2, 0, 3, 1 }, plain.mesh.triangles);

        var cam = new GameObject("UI Camera", typeof(Camera)).GetComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 960;
        cam.transform.position = new Vector3(0, 0, -10);
        var mask = new GameObject("Mask").AddComponent<GuideMask>();
        mask.rectTransform.sizeDelta = new Vector2(1080, 1920);
        mask.SetFocusTarget(hole);
        var v = mask.mesh.vertices;
        // Twenty-four indices are eight triangles, two for each of the four bands that surround
        // the hole.
        Assert.Equal(12, v.Length);
        Assert.Equal(24, mask.mesh.triangles.Length);
        // The 200x100 hole centred at (100,50) spans x 0..200 and y 0..100 in the mask's space. So
        // one vertex is its top-left corner (0,100), another its bottom-right corner (200,0), and
        // v[8] lies on the mask's left edge at the hole's bottom height.
        Assert.True(Vector3.Distance(new Vector3(0, 100), v[4]) < 1e-3f, v[4].ToString());
        Assert.True(Vector3.Distance(new Vector3(200, 0), v[7]) < 1e-3f, v[7].ToString());
        Assert.True(Vector3.Distance(new Vector3(-540, 0), v[8]) < 1e-3f, v[8].ToString());

        // With an orthographic half-height of 960, one world unit is one pixel on a 1920-high
        // screen. The hole centre (100,50), offset by a screen centre of (540,960), lands at
        // (640,1010).
        var inside = new Vector2(640, 1010);
        var outside = new Vector2(100, 100);
        // A true result means the mask catches the touch. InOfTarget lets touches inside the hole
        // through and blocks the rest, and OutOfTarget does the reverse.
        mask.SetRaycastTarget(hole, GuideMask.ERaycastType.InOfTarget);
        Assert.False(mask.IsRaycastLocationValid(inside, cam));
        Assert.True(mask.IsRaycastLocationValid(outside, cam));
        mask.SetRaycastTarget(hole, GuideMask.ERaycastType.OutOfTarget);
        Assert.True(mask.IsRaycastLocationValid(inside, cam));
        Assert.False(mask.IsRaycastLocationValid(outside, cam));
        // With no target, All still catches the outside point, OutOfTarget catches nothing, and
        // NonClick catches nothing even with a target.
        mask.SetRaycastTarget(null, GuideMask.ERaycastType.All);
        Assert.True(mask.IsRaycastLocationValid(outside, cam));
        mask.SetRaycastTarget(null, GuideMask.ERaycastType.OutOfTarget);
        Assert.False(mask.IsRaycastLocationValid(inside, cam));
        mask.SetRaycastTarget(hole, GuideMask.ERaycastType.NonClick);
        Assert.False(mask.IsRaycastLocationValid(inside, cam));
    }

    [Fact]
    public void VertexTestDrawsTheMappedVertex()
    {
        // Spheres recorded by earlier tests are cleared so that the emptiness and single-sphere
        // checks below only see this test's drawing.
        EngineLoop.Reset();
        Gizmos.spheres.Clear();
        var root = new GameObject("Sword");
        root.transform.localRotation = Quaternion.Euler(0, 0, 90);
        root.transform.localScale = new Vector3(2, 1, 1);
        var part = new GameObject("Part");
        part.transform.SetParent(root.transform, false);
        part.transform.localPosition = new Vector3(1, 0, 0);
        var vertex = new GameObject("Vertex", typeof(VertexTest));
        vertex.transform.SetParent(part.transform, false);
        vertex.SendMessage("OnDrawGizmos");
        // Without a MeshFilter there is no vertex to mark, so no sphere is drawn.
        Assert.Empty(Gizmos.spheres);

        var mesh = new Mesh();
        mesh.vertices = new[] { Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.up };
        vertex.AddComponent<MeshFilter>().sharedMesh = mesh;
        vertex.SendMessage("OnDrawGizmos");
        var sphere = Assert.Single(Gizmos.spheres);
        // The only nonzero vertex (0,1,0) plus the part's offset (1,0,0) is (1,1,0) in the root's
        // space. Scaling by (2,1,1) gives (2,1,0), and turning 90° about z maps (x,y) to (-y,x),
        // giving (-1,2,0).
        Assert.True(Vector3.Distance(new Vector3(-1, 2, 0), sphere.center) < 1e-4f, sphere.center.ToString());
        Assert.Equal(Color.red, sphere.color);
    }
}
