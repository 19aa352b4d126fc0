/*
 * Draws a full-screen colored overlay with a rectangular hole over a focus target, and separately
 * controls where it blocks clicks. OnPopulateMesh builds the shape from the focus rect, projected
 * through the UI camera read in Awake, and SetFocusTarget and Refresh rebuild it.
 * IsRaycastLocationValid uses m_raycastType and m_raycastTarget to decide whether a point hits the
 * mask, so clicks can be limited to inside or outside a second rect that need not match the
 * visible hole.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuideMask : Graphic, ICanvasRaycastFilter
{
    /// <summary>
    /// Names where clicks get through the mask. All blocks everywhere, InOfTarget lets clicks
    /// through only inside the raycast target, OutOfTarget only outside it, and NonClick lets all
    /// clicks through.
    /// </summary>
    public enum ERaycastType
    {
        All,
        InOfTarget,
        OutOfTarget,
        NonClick
    }
    [SerializeField]
    [Space]
    private RectTransform m_focusTarget;

    [SerializeField]
    private RectTransform m_raycastTarget;

    [SerializeField]
    private ERaycastType m_raycastType;
    private Camera m_uiCamera;
    #region 设置

    public void SetFocusTarget(RectTransform root)
    {
        m_focusTarget = root;
        Refresh();
    }

    /// <summary>
    /// In and Out modes need a rect; without one it falls back to NonClick, letting all clicks
    /// through.
    /// </summary>
    public void SetRaycastTarget(RectTransform root, ERaycastType type)
    {
        m_raycastType = type;
        if (m_raycastType == ERaycastType.InOfTarget || m_raycastType == ERaycastType.OutOfTarget)
        {
            if (root == null)
            {
                Debug.LogError(string.Format("选择{0}时root不能为空", m_raycastType.ToString()));
                m_raycastType = ERaycastType.NonClick;
            }
        }
        m_raycastTarget = root;
    }

    #endregion

    #region 继承

    protected override void Awake()
    {
        base.Awake();
        // The camera is read only once, here. If CameraManager.UiCamera is null at this point, the
        // mask stays a plain full rectangle.
        m_uiCamera = CameraManager.UiCamera;
    }

    #endregion

    #region 向外处理
    /// <summary>
    /// 刷新显示
    /// </summary>
    [ContextMenu("刷新")]
    public void Refresh()
    {
        // UpdateGeometry regenerates the mesh at once through OnPopulateMesh.
        UpdateGeometry();
    }
    #endregion

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        switch (m_raycastType)
        {
            case ERaycastType.All:
                return true;
            case ERaycastType.InOfTarget:
                return !RectTransformUtility.RectangleContainsScreenPoint(m_raycastTarget, sp, eventCamera);
            case ERaycastType.OutOfTarget:
                return RectTransformUtility.RectangleContainsScreenPoint(m_raycastTarget, sp, eventCamera);
            case ERaycastType.NonClick:
                return false;
        }
        // Any value outside the four named cases lets clicks through.
        return false;
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();

        Vector2 hCanvasSize = (rectTransform.rect.size / 2.0f);
        Color32 color32 = color;

        // Without a focus target or camera, a single quad covers the whole rect with no hole.
        if (m_focusTarget == null || m_uiCamera == null)
        {
            vh.AddVert(new Vector3(-hCanvasSize.x, -hCanvasSize.y), color32, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(hCanvasSize.x, hCanvasSize.y), color32, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(hCanvasSize.x, -hCanvasSize.y), color32, new Vector2(1f, 0f));
            vh.AddVert(new Vector3(-hCanvasSize.x, hCanvasSize.y), color32, new Vector2(0f, 1f));

            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(0, 3, 1);
            return;
        }

        Rect focusRect = m_focusTarget.rect;
        Vector2 hSize = focusRect.size / 2;

        // The target's pivot is projected to screen and back into this mask's local space, then
        // shifted by the rect center so an off-center pivot still gives the rect's middle.
        // Example: a 200x100 target pivoted at its bottom-left has rect center (100,50), so the
        // hole's center is 100 right of and 50 above the pivot's local point.
        Vector2 screenPos = m_uiCamera.WorldToScreenPoint(m_focusTarget.position);
        Vector2 anchoredPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPos, m_uiCamera, out anchoredPos);
        anchoredPos += focusRect.center;

        // Twelve vertices in six left/right pairs: mask top, full width at hole top, hole top
        // corners, hole bottom corners, full width at hole bottom, mask bottom. Indices 0 to 11
        // follow this order.
        vh.AddVert(new Vector3(-hCanvasSize.x, hCanvasSize.y), color32, new Vector2(0f, 1f));
        vh.AddVert(new Vector3(hCanvasSize.x, hCanvasSize.y), color32, new Vector2(1f, 1f));

        vh.AddVert(new Vector3(-hCanvasSize.x, anchoredPos.y + hSize.y), color32, new Vector2(0f, 1f));
        vh.AddVert(new Vector3(hCanvasSize.x, anchoredPos.y + hSize.y), color32, new Vector2(1.0f, 1.0f));

        vh.AddVert(new Vector3(anchoredPos.x - hSize.x, anchoredPos.y + hSize.y), color32, new Vector2(0f, 1f));
        vh.AddVert(new Vector3(anchoredPos.x + hSize.x, anchoredPos.y + hSize.y), color32, new Vector2(1.0f, 1.0f));

        vh.AddVert(new Vector3(anchoredPos.x - hSize.x, anchoredPos.y - hSize.y), color32, new Vector2(0f, 1f));
        vh.AddVert(new Vector3(anchoredPos.x + hSize.x, anchoredPos.y - hSize.y), color32, new Vector2(1.0f, 1.0f));

        vh.AddVert(new Vector3(-hCanvasSize.x, anchoredPos.y - hSize.y), color32, new Vector2(0f, 1f));
        vh.AddVert(new Vector3(hCanvasSize.x, anchoredPos.y - hSize.y), color32, new Vector2(1.0f, 1.0f));

        vh.AddVert(new Vector3(-hCanvasSize.x, -hCanvasSize.y), color32, new Vector2(0f, 1f));
        vh.AddVert(new Vector3(hCanvasSize.x, -hCanvasSize.y), color32, new Vector2(1.0f, 1.0f));

        // Four strips surround the hole: top from 0 to 3, left from 2, 4, 8 and 6, right from 5,
        // 3, 7 and 9, and bottom from 8 to 11. The hole itself gets no triangles.
        vh.AddTriangle(0, 1, 2); //Up
        vh.AddTriangle(2, 1, 3);
        vh.AddTriangle(2, 4, 8); //Left
        vh.AddTriangle(8, 4, 6);
        vh.AddTriangle(5, 3, 7); //Right
        vh.AddTriangle(7, 3, 9);
        vh.AddTriangle(8, 9, 10); //Down
        vh.AddTriangle(10, 9, 11);

    }
}
