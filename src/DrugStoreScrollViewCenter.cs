/*
 * Snaps a horizontal ScrollRect so one card of its GridLayoutGroup content sits centered, and can
 * scale cards by their distance from the center. Init reads the viewport and cell sizes and calls
 * RefreshChildPos, which works out for each child the content x-offset that centers it; Update,
 * FindClosestPos and SetPos all read these offsets. Dragging cancels any glide, and ending a drag
 * picks a target offset through FindClosestPos, which also raises onCenter. Update then lerps the
 * content toward that target each frame. Init must run before the other public methods, since they
 * use the ScrollRect and content it stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DrugStoreScrollViewCenter : MonoBehaviour, IEndDragHandler, IDragHandler
{
    #region 私有变量

    private ScrollRect m_scrollView;
    private Transform m_container;
    /// <summary>
    /// Content x-offset the glide heads toward; it is also the previous snap position that the next
    /// drag is measured against.
    /// </summary>
    private float m_targetPos;
    /// <summary>
    /// True while Update is gliding the content toward m_targetPos.
    /// </summary>
    private bool m_centering = false;
    private float m_fScrollWidth;
    private float m_fCellWidth;
    private float m_fCellSpacingX;

    #endregion 私有变量

    #region 可调整参数

    /// <summary>
    /// Lerp factor per second, multiplied by Time.deltaTime each frame, so 9 at 60 fps closes about
    /// 15% of the remaining gap per frame.
    /// </summary>
    public float m_fCenterSpeed = 9f;
    /// <summary>
    /// Distance from a card's centering offset at which it reaches m_fMinScale; scales are only
    /// updated within five times this distance, 1000 by default.
    /// </summary>
    public float m_fScaleInterval = 200;
    /// <summary>
    /// With the default max and min both 1, Update skips scaling entirely.
    /// </summary>
    public float m_fMaxScale = 1f;
    public float m_fMinScale = 1f;
    #endregion 可调整参数

    /// <summary>
    /// One entry per content child, in child order: the content x-offset that centers that child,
    /// or 0 for an inactive child.
    /// </summary>
    private List<float> m_childrenPos = new List<float>();

    /// <summary>
    /// Fraction of m_fGridLayoutInterval a drag must exceed to leave the current card.
    /// </summary>
    public float m_fOutRangeValue = 0.3f;
    public float m_fGridLayoutInterval = 900f;
    /// <summary>
    /// Raised at the end of each drag with the card chosen to be centered.
    /// </summary>
    public event Action<GameObject> onCenter;
    public void Init(Transform root)
    {
        m_scrollView = root.GetComponent<ScrollRect>();
        if (m_scrollView == null)
        {
            HDebug.LogError("没有ScrollRect", true);
            return;
        }
        m_container = m_scrollView.content;

        var layout = m_container.GetComponent<GridLayoutGroup>();
        if (layout == null)
        {
            HDebug.LogError("没有GridLayoutGroup", true);
            return;
        }
        // Unrestricted movement stops the ScrollRect from clamping or pulling the content back, so
        // only this script decides where it settles.
        m_scrollView.movementType = ScrollRect.MovementType.Unrestricted;
        m_fScrollWidth = m_scrollView.GetComponent<RectTransform>().rect.width;
        m_fCellWidth = layout.cellSize.x;
        m_fCellSpacingX = layout.spacing.x;

        RefreshChildPos();
    }

    public void SetCanScroll(bool canScroll)
    {
        m_scrollView.horizontal = canScroll;
    }

    public void RefreshChildPos()
    {
        m_childrenPos.Clear();
        // The first active card is centered when the content sits at half the viewport width minus
        // half a cell, and each later active card needs the content one cell plus spacing further
        // left. Example: viewport 1080, cell 600, spacing 300 gives 240, then -660, then -1560.
        var cellPosX = m_fScrollWidth / 2 - m_fCellWidth / 2;
        for (int i = 0; i < m_container.childCount; i++)
        {
            if (m_container.GetChild(i).gameObject.activeSelf)
            {
                m_childrenPos.Add(cellPosX);
                cellPosX -= m_fCellWidth + m_fCellSpacingX;
            }
            else
            {
                // An inactive child keeps a slot so indexes still match GetChild, but it adds no
                // width to later offsets.
                m_childrenPos.Add(0);
            }
        }
        Debug.LogError("!!! " + m_childrenPos.Count);
    }

    public void Update()
    {
        if (m_centering)
        {
            var pos = m_container.localPosition;
            pos.x = Mathf.Lerp(m_container.localPosition.x, m_targetPos, m_fCenterSpeed * Time.deltaTime);
            m_container.localPosition = pos;
            // Lerp only closes a fraction of the gap each frame, so the glide stops once within
            // 0.01 units.
            if (Mathf.Abs(m_container.localPosition.x - m_targetPos) < 0.01f)
            {
                m_centering = false;
            }
        }
        if (m_fMinScale == m_fMaxScale)
        {
            return;
        }
        var containerPosX = m_container.localPosition.x;
        // Indexes children by position in m_childrenPos, so RefreshChildPos has to run again after
        // children are added, removed or toggled.
        for (int i = 0; i < m_childrenPos.Count; i++)
        {
            var curChildPos = m_childrenPos[i];
            var interval = Mathf.Abs(curChildPos - containerPosX);
            // Children farther than five scale intervals keep whatever scale they last had.
            if (interval < 5 * m_fScaleInterval)
            {
                // Example with interval 200, max 1.2 and min 0.8: a card 100 away gets per 0.5 and
                // scale 1.0, and a card 200 or more away is clamped to 0.8.
                var per = interval / m_fScaleInterval;
                per = per > 1 ? 1 : per;
                var scale = Mathf.Lerp(m_fMaxScale, m_fMinScale, per);
                var child = m_container.GetChild(i).gameObject;
                child.transform.localScale = Vector3.one * scale;
            }

        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The glide begins on the next Update, and the target last snapped to becomes the
        // reference for judging how far this drag went.
        m_centering = true;
        var lastPosX = m_targetPos;
        m_targetPos = FindClosestPos(m_container.localPosition.x, lastPosX);
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Any drag movement cancels an unfinished glide, so Update does not pull against the
        // pointer.
        m_centering = false;
    }

    /// <summary>
    /// A drag shorter than m_fGridLayoutInterval * m_fOutRangeValue (900 * 0.3 = 270 by default)
    /// snaps back to the previous card; a longer one aims half an interval further in the drag
    /// direction, then picks the nearest active card.
    /// </summary>
    private float FindClosestPos(float currentPosX, float lastPosX)
    {
      

        HDebug.LogError("currentPos" + currentPosX + "lasposX: " + lastPosX, true);

        var posX = 0f;
        int index = 0;
        var closestPosX = 0f;
        var interval = float.PositiveInfinity;
        if (Mathf.Abs(currentPosX - lastPosX) < m_fGridLayoutInterval * m_fOutRangeValue)
        {
            posX = lastPosX;
        }
        else if (currentPosX > lastPosX)
        {
            posX = currentPosX + m_fGridLayoutInterval * 0.5f;
        }
        else
        {
            // Example with offsets 240, -660, -1560: the last snap is 240 and a release at -100 is
            // 340 to the left, beyond 270, so the aim is -550 and -660 is chosen.
            posX = currentPosX - m_fGridLayoutInterval * 0.5f;
        }

        // Inactive children are skipped, so their placeholder 0 is never chosen. If no child is
        // active, the result stays 0 and child 0 is passed to onCenter.
        for (int i = 0; i < m_childrenPos.Count; i++)
        {
            if (!m_container.GetChild(i).gameObject.activeSelf)
            {
                continue;
            }
            var curPosX = m_childrenPos[i];
            var curInterval = Mathf.Abs(curPosX - posX);
            if (curInterval < interval)
            {
                interval = curInterval;
                closestPosX = curPosX;
                index = i;
            }
        }
        var card = m_container.GetChild(index).gameObject;
        onCenter?.Invoke(card);
        return closestPosX;
    }

    public void SetPos(int posIndex)
    {
        // posIndex is 1-based, so 1 centers the first child. This jumps at once instead of
        // gliding, and an index of 0 or past the child count throws.
        m_targetPos = m_childrenPos[posIndex - 1];
        var pos = m_container.localPosition;
        pos.x = m_targetPos;
        m_container.localPosition = pos;
        m_centering = false;
    }
}
