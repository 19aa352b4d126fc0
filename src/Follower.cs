/*
 * Places the camera. In follow mode it tracks the tool on the horizontal plane, at a height that
 * eases toward the current step's camera height while dragging and back to the default height
 * otherwise. Outside follow mode it snaps to a fixed position for the step's phase, unless the
 * game is ending or paused. ResetCamera adds tweens to a caller's sequence and sets a focusing
 * flag that makes Update do nothing until the sequence reaches its callback. Init must run before
 * Update, Reset or SetDefaultHeight, and SetStep must run before Update reads the step.
 */
using DG.Tweening;
using UnityEngine;

public class Follower : IController
{
    public float CurrentHeight => m_curHeight;
    public float DefaultHeight => m_defaultHeight;
    private float m_defaultHeight = 3f;

    private Transform m_transform;
    private bool m_focusing;
    private Step m_curStep;
    private float m_curHeight;
    private Vector3 m_grinderPosition;
    private Vector3 m_sharpPosition;
    private Vector3 m_revampPosition;
    private Vector3 m_cameraOffset;
    public const float SMOOTHING_SPEED = 3f;
    public const float CAMERA_FOV_DEFAULT = 60;

    private GameManager m_manager;
    private Camera m_camera;

    public Follower()
    {
        m_curHeight = m_defaultHeight;
        m_grinderPosition = new Vector3(0, m_defaultHeight, 0.7f);
        m_sharpPosition = new Vector3(0, m_defaultHeight, 0.15f);
        m_revampPosition = new Vector3(0, m_defaultHeight, 0.15f);
        // Works out to -(0.7 - 0.7) = 0, so the offset is the zero vector. Nothing changes it
        // later.
        m_cameraOffset = new Vector3(0, 0, -(0.7f - m_grinderPosition.z));
    }

    public void Init(GameManager manager, Camera camera)
    {
        m_manager = manager;
        m_camera = camera;
        m_camera.fieldOfView = CAMERA_FOV_DEFAULT;

        m_transform = m_camera.transform;
        // A z of 1 matches no phase position. Update snaps the camera to one on its first
        // unfocused, non-following frame.
        m_transform.position = new Vector3(0, m_defaultHeight, 1);
    }

    public void Reset()
    {
        // Kill with complete set to true finishes tweens targeting the camera or its transform
        // before the position is forced back.
        DOTween.Kill(m_camera, true);
        DOTween.Kill(m_transform, true);
        m_camera.fieldOfView = CAMERA_FOV_DEFAULT;
        m_transform.position = new Vector3(0, m_defaultHeight, 1);
    }

    public void SetDefaultHeight(float height)
    {
        // m_curHeight is left as it is here. In follow mode it eases toward the new default, and
        // ResetCamera sets it directly.
        m_defaultHeight = height;

        m_grinderPosition.y = m_defaultHeight;
        m_sharpPosition.y = m_defaultHeight;
        m_revampPosition.y = m_defaultHeight;

        m_transform.position = new Vector3(0, m_defaultHeight, 1);
    }
    public void ResetCamera(Sequence sequence, EGamePhase phase, float time = 1f)
    {
        m_focusing = true;
        m_curHeight = m_defaultHeight;
        // Both Joins run the tweens in parallel. The appended callback runs only after they
        // finish, so Update stays idle for the whole transition.
        sequence.Join(m_camera.DOFieldOfView(CAMERA_FOV_DEFAULT, time));
        sequence.Join(m_transform.DOMove(GetPosition(phase), time));
        sequence.AppendCallback(() =>
        {
            m_focusing = false;
        });
    }

    public void SetStep(Step step)
    {
        m_curStep = step;
    }

    public void Update(bool ready, IControlTool tool, float deltaTime)
    {
        if (m_focusing)
            return;

        // The else branch also runs when not ready, so the camera is held at the phase position.
        if (ready && tool.CameraFollow)
        {
            SimpleInput.GetInput(out var drag, out var touchPosition);
            Vector3 toolPosition = tool.Transform.position;
            toolPosition.y = 0;

            // Uses last frame's height and then updates it. With t = 3 × deltaTime (0.05 at 60
            // fps), a height of 3 moving toward 5 becomes 3.1.
            m_transform.position = toolPosition + m_cameraOffset + new Vector3(0, m_curHeight, 0);
            m_curHeight = Mathf.Lerp(m_curHeight, drag ? m_curStep.m_cameraHeight : m_defaultHeight, SMOOTHING_SPEED * deltaTime);
        }
        else if (!m_manager.Ending && !m_manager.Pause)
            m_transform.position = GetPosition(m_curStep.m_phase);
    }

    /// <summary>
    /// Any phase other than the three listed falls back to the grinder position.
    /// </summary>
    public Vector3 GetPosition(EGamePhase phase)
    {
        switch (phase)
        {
            case EGamePhase.Grinder:
                return m_grinderPosition;
            case EGamePhase.Sharp:
                return m_sharpPosition;
            case EGamePhase.Revamp:
                return m_revampPosition;
        }
        return m_grinderPosition;
    }
}
