// Stand-in for UnityEngine.Gizmos (Unity engine): nothing is drawn; each sphere is recorded for tests.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Gizmos
    {
        // Stand-in only: one entry per DrawSphere call, in call order, with the colour set at the time.
        public struct SphereCall
        {
            public Vector3 center;
            public float radius;
            public Color color;
        }

        public static readonly List<SphereCall> spheres = new List<SphereCall>();

        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
            spheres.Add(new SphereCall { center = center, radius = radius, color = color });
        }
    }
}
