// Stand-in for UnityEngine.Physics, RaycastHit, Collider, BoxCollider, MeshCollider, Rigidbody and
// QueryTriggerInteraction (Unity engine): raycasts against the live scene's BoxColliders; no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only UseGlobal and Collide are declared, unlike Unity, which also has Ignore (value 1). A
    /// raycast here can therefore be kept off triggers only through queriesHitTriggers.
    /// </summary>
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Collide = 2,
    }

    /// <summary>
    /// Only point is public here, unlike Unity's RaycastHit, which also exposes normal, distance,
    /// collider and more. The normal, distance and collider that BoxCollider.Intersect fills are
    /// internal, so code outside this assembly cannot read them.
    /// </summary>
    public struct RaycastHit
    {
        internal Vector3 m_point;
        internal Vector3 m_normal;
        internal float m_distance;
        internal Collider m_collider;

        public Vector3 point { get => m_point; set => m_point = value; }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        // What QueryTriggerInteraction.UseGlobal means.
        public static bool queriesHitTriggers { get; set; } = true;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            bool hitTriggers = queryTriggerInteraction == QueryTriggerInteraction.Collide
                || (queryTriggerInteraction == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            bool found = false;
            foreach (BoxCollider box in BoxCollider.Live())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0 || (box.isTrigger && !hitTriggers))
                {
                    continue;
                }
                if (box.Intersect(ray, out RaycastHit hit) && hit.m_distance <= maxDistance
                    && (!found || hit.m_distance < hitInfo.m_distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }
    }

    public class Collider : Component
    {
        [SerializeField] private bool m_enabled = true;
        [SerializeField] private bool m_isTrigger;

        public bool enabled { get => m_enabled; set => m_enabled = value; }
        public bool isTrigger { get => m_isTrigger; set => m_isTrigger = value; }
    }

    public class BoxCollider : Collider
    {
        // Every BoxCollider ever constructed; destroyed ones are pruned when the list is read.
        private static readonly List<BoxCollider> s_all = new List<BoxCollider>();

        [SerializeField] private Vector3 m_center;
        [SerializeField] private Vector3 m_size = Vector3.one;

        public BoxCollider()
        {
            s_all.Add(this);
        }

        public Vector3 size { get => m_size; set => m_size = value; }

        // Enabled colliders on live, active scene objects.
        internal static List<BoxCollider> Live()
        {
            s_all.RemoveAll(c => c == null);
            var live = new List<BoxCollider>();
            foreach (BoxCollider box in s_all)
            {
                GameObject go = box.gameObject;
                if (box.enabled && !ReferenceEquals(go, null) && !go.isAsset && go.activeInHierarchy)
                {
                    live.Add(box);
                }
            }
            return live;
        }

        // Slab test in the box's local space (so rotation and lossy scale are honoured). The local direction is
        // not normalized, so the ray parameter stays a world distance. A ray starting inside the box misses it,
        // as in Unity.
        internal bool Intersect(Ray ray, out RaycastHit hit)
        {
            hit = default;
            Matrix4x4 toLocal = transform.worldToLocalMatrix;
            Vector3 o = toLocal.MultiplyPoint3x4(ray.origin);
            Vector3 d = toLocal.MultiplyVector(ray.direction);
            Vector3 half = new Vector3(Mathf.Abs(m_size.x), Mathf.Abs(m_size.y), Mathf.Abs(m_size.z)) * 0.5f;
            float tEnter = float.NegativeInfinity;
            float tExit = float.PositiveInfinity;
            int enterAxis = -1;
            float enterSign = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                float oa = Get(o, axis) - Get(m_center, axis);
                float da = Get(d, axis);
                float h = Get(half, axis);
                if (Mathf.Abs(da) < 1e-12f)
                {
                    if (oa < -h || oa > h)
                    {
                        return false;
                    }
                    continue;
                }
                float t0 = (-h - oa) / da;
                float t1 = (h - oa) / da;
                // Entering through the face whose outward normal points against the ray.
                float sign = -1f;
                if (t0 > t1)
                {
                    (t0, t1) = (t1, t0);
                    sign = 1f;
                }
                if (t0 > tEnter)
                {
                    tEnter = t0;
                    enterAxis = axis;
                    enterSign = sign;
                }
                tExit = Mathf.Min(tExit, t1);
                if (tEnter > tExit)
                {
                    return false;
                }
            }
            if (enterAxis < 0 || tEnter < 0f)
            {
                return false;
            }
            var localNormal = new Vector3(enterAxis == 0 ? enterSign : 0f, enterAxis == 1 ? enterSign : 0f,
                enterAxis == 2 ? enterSign : 0f);
            // Normals go to world space by the inverse transpose of the local-to-world matrix.
            Vector3 n = new Vector3(
                toLocal.m00 * localNormal.x + toLocal.m10 * localNormal.y + toLocal.m20 * localNormal.z,
                toLocal.m01 * localNormal.x + toLocal.m11 * localNormal.y + toLocal.m21 * localNormal.z,
                toLocal.m02 * localNormal.x + toLocal.m12 * localNormal.y + toLocal.m22 * localNormal.z);
            hit.m_point = ray.origin + ray.direction * tEnter;
            hit.m_normal = n.normalized;
            hit.m_distance = tEnter;
            hit.m_collider = this;
            return true;
        }

        private static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    // Holds its mesh; raycasts never hit it.
    public class MeshCollider : Collider
    {
        [SerializeField] private Mesh m_sharedMesh;
        [SerializeField] private bool m_convex;

        public Mesh sharedMesh { get => m_sharedMesh; set => m_sharedMesh = value; }
        public bool convex { get => m_convex; set => m_convex = value; }
    }

    // Holds its state; nothing moves it.
    public class Rigidbody : Component
    {
        [SerializeField] private Vector3 m_angularVelocity;

        public Vector3 angularVelocity { get => m_angularVelocity; set => m_angularVelocity = value; }
    }
}
