/*
 * Moves a tool across the horizontal plane while the player drags, keeping its height unchanged.
 * Each frame the touch's start and current viewport points are raycast into the scene, and the
 * tool's start position is shifted by the difference between the two hit points, then clamped to a
 * rectangle. The Blader's blade event records whether a drag was under way when the Grinder phase
 * fired. Releasing such a drag starts a short linear Z tween on the tool.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class Dragger : IController
{
    public bool Dragging { get { return m_dragging; } }
    
    public Action onBeginDrag;
    public Action onEndDrag;

    private bool m_hasGrind;
    private Tween m_grindMoveTween;

    private bool m_dragging;
    private Vector3 m_viewPoint;
    private Vector3 m_initPoint;
    /// <summary>
    /// Packs the clamp rectangle as x-min, x-max, z-min, z-max. After Reset it is all zero, so
    /// every move pins the tool to x = 0, z = 0 until SetBound is called.
    /// </summary>
    private Vector4 m_bound;
    private Camera m_camera;

    public void Init(GameManager manager, Camera camera)
    {
        m_camera = camera;
        manager.GetController<Blader>().onBladeEvent += OnBladeEvent;
    }

    private void OnBladeEvent(EGamePhase phase)
    {
        if(phase == EGamePhase.Grinder)
        {
            // Set to true only if the phase event arrives in the middle of a drag.
            m_hasGrind = m_dragging;
        }
    }

    private void StopGrindMove()
    {
        if(m_grindMoveTween != null)
        {
            DOTween.Kill(m_grindMoveTween);
            m_grindMoveTween = null;
        }
    }

    public void Reset()
    {
        m_dragging = m_hasGrind = false;
        m_bound = Vector4.zero;
        StopGrindMove();
    }

    public void SetBound(Vector4 bound)
    {
        m_bound = bound;
    }

    public void SetStep(Step step)
    {
    }

    public void Update(bool ready, IControlTool tool, float deltaTime)
    {
        if (!ready)
        {
            m_dragging = m_hasGrind = false;
            // Cancels the drag without raising onEndDrag.
            StopGrindMove();
            return;
        }
        SimpleInput.GetInput(out var drag, out var touchPosition);
        if (!m_dragging)
        {
            if (drag)
            {
                m_initPoint = tool.Transform.position;
                // Stored as a viewport point, so the start ray is rebuilt from the camera's
                // current pose every frame.
                m_viewPoint = m_camera.ScreenToViewportPoint(touchPosition);

                m_dragging = true;
                StopGrindMove();
                onBeginDrag?.Invoke();
            }
        }
        else
        {
            if (drag)
            {
                // Only colliders on layer 31 within 10 units are hit, triggers included. If either
                // ray misses, the tool stays where it is for that frame.
                if (Physics.Raycast(
                    m_camera.ViewportPointToRay(m_viewPoint), out var initResult, 10f, 1 << 31, QueryTriggerInteraction.Collide)
                    && Physics.Raycast(
                        m_camera.ViewportPointToRay(m_camera.ScreenToViewportPoint(touchPosition)), out var curResult, 10f, 1 << 31, QueryTriggerInteraction.Collide)
                    )
                {
                    Vector3 deltaPosition = initResult.point - curResult.point;
                    // Zeroing y keeps the tool at its start height. For example, a start hit of
                    // (0,0,0) and a current hit of (1,0,2) give (-1,0,-2), so without camera
                    // follow the tool moves by (1,0,2).
                    deltaPosition.y = 0;

                    Vector3 newPosition = Vector3.zero;
                    if (tool.CameraFollow)
                        newPosition = m_initPoint + deltaPosition;
                    else
                        newPosition = m_initPoint - deltaPosition;

                    // With a bound of (-1,1,-2,2), an x of 1.5 becomes 1.
                    newPosition.x = Mathf.Clamp(newPosition.x, m_bound.x, m_bound.y);
                    newPosition.z = Mathf.Clamp(newPosition.z, m_bound.z, m_bound.w);

                    tool.Transform.position = newPosition;
                }
            }
            else
            {
                m_dragging = false;
                if (m_hasGrind)
                {
                    // SetAutoKill(false) keeps the finished tween alive until StopGrindMove kills
                    // it. The target is the current z plus 0.05, reached over 0.3 seconds.
                    m_grindMoveTween = tool.Transform.DOLocalMoveZ(tool.Transform.position.z + 0.05f, 0.3f).SetEase(Ease.Linear).SetAutoKill(false);
                    m_hasGrind = false;
                }
                onEndDrag?.Invoke();
            }
        }
    }
}
