// Stand-in for UnityEngine.RectTransform, RectTransformUtility and ICanvasRaycastFilter (Unity engine): a transform
// with a size and a pivot (its anchors together), and screen points taken onto its plane.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        private Vector2 m_sizeDelta = new Vector2(100f, 100f);
        private Vector2 m_pivot = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get => m_sizeDelta; set => m_sizeDelta = value; }

        // In local space, the pivot at the origin.
        public Rect rect => new Rect(-m_pivot.x * m_sizeDelta.x, -m_pivot.y * m_sizeDelta.y, m_sizeDelta.x, m_sizeDelta.y);
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class RectTransformUtility
    {
        // The line through the screen point (the camera's ray, or along +z without a camera as for an overlay
        // canvas) meets the rect's plane; false when it runs parallel to the plane.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Ray ray = cam == null ? new Ray(screenPoint, Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            Vector3 normal = rect.rotation * Vector3.forward;
            float along = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(along) < 1e-6f)
            {
                return false;
            }
            float distance = Vector3.Dot(rect.position - ray.origin, normal) / along;
            localPoint = rect.InverseTransformPoint(ray.GetPoint(distance));
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 localPoint) && rect.rect.Contains(localPoint);
        }
    }
}
