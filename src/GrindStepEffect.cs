using System;
using System.Runtime.CompilerServices;

using UnityEngine;

using DG.Tweening;

/// <summary>
/// 磨技步骤效果
/// </summary>
public class GrindStepEffect : ISwordEffect
{
    /// <summary>
    /// Capacity of the segment array sent to the shader; a step with more values than this
    /// overflows m_disParams in RefreshEffect.
    /// </summary>
    public const int GRIND_EFFECT_SEGMENT = 200;

    private static readonly int s_tipColor = Shader.PropertyToID("_TipColor");

    private Tween m_tween;

    private float m_height;

    private float[] m_values;

    private Vector3 m_realLeftPoint;
    private Vector3 m_realRightPoint;
    private Vector3 m_realBottomPoint;

    private SwordData m_data;

    private Camera m_camera;
    private Material m_material;
    private MeshRenderer m_renderer;

    public GrindStepEffect()
    {
        m_camera = CameraManager.MainCamera;
    }

    public Material Material => m_material;

    /// <summary>
    /// Gives the renderer its own copy of the grind material, so the pulse tween changes only this
    /// blade.
    /// </summary>
    public void Attach(Transform root, SwordData data)
    {
        m_data = data;

        m_renderer = root.GetComponent<MeshRenderer>();

        m_material = m_renderer.material =
            GameObject.Instantiate(SingletonStatic<GameManager>.Instance.GrindMat);

        m_material.SetColor(s_tipColor, new Color(1, 0, 0, 0));

        // Kill any previous tween before replacing it, because SetAutoKill(false) keeps a looping
        // tween alive on the old material.
        if (m_tween != null)
        {
            m_tween.Kill();
        }

        // Pulses the tip colour's red channel between 1 and 0.3 over 1.2 s, forever, easing both
        // ways.
        m_tween = m_material.DOColor(new Color(0.3f, 0, 0, 0), s_tipColor, 1.2f)
                            .SetEase(Ease.InOutSine)
                            .SetLoops(-1, LoopType.Yoyo)
                            .SetAutoKill(false);
    }

    /// <summary>
    /// Puts the shared base material back, destroys this blade's copy and drops references; expects
    /// Attach to have run first.
    /// </summary>
    public void Detach()
    {
        m_renderer.sharedMaterial = SingletonStatic<GameManager>.Instance.BaseMat;
        GameObject.Destroy(m_material);
        m_material = null;
        m_renderer = null;

        if (m_tween != null)
        {
            m_tween.Kill();
        }
        m_tween = null;
    }

    private readonly float[] m_bound = new float[5];
    private readonly float[] m_disParams = new float[GRIND_EFFECT_SEGMENT];

    /// <summary>
    /// Projects the cut's corners to viewport space every refresh, so the bound follows camera
    /// moves.
    /// </summary>
    public void RefreshEffect()
    {
        Vector3 leftWindowPoint = m_camera.WorldToViewportPoint(m_realLeftPoint);
        Vector3 rightWindowPoint = m_camera.WorldToViewportPoint(m_realRightPoint);
        Vector3 bottomWindowPoint = m_camera.WorldToViewportPoint(m_realBottomPoint);

        m_bound[0] = leftWindowPoint.x;
        m_bound[1] = rightWindowPoint.x;
        m_bound[2] = bottomWindowPoint.y;
        m_bound[3] = leftWindowPoint.y;
        // The segment count travels in the bound array so the shader reads only the filled part of
        // the distance array.
        m_bound[4] = m_values.Length;

        m_material.SetFloatArray(Effect.s_bound, m_bound);

        for (int i = 0; i <= m_values.Length - 1; i++)
        {
            // Negative values mark rows that are not graded and get a fixed small width of 0.0025;
            // a depth of zero or more is scaled.
            if (m_values[i] < 0)
            {
                m_disParams[i] = 0.0025f;
            }
            else
            {
                // Example: depth 2 with m_height -4 gives -0.5, half the viewport span from the left
                // point towards the bottom point.
                float proportion = m_values[i] / m_height;
                m_disParams[i] = proportion * (leftWindowPoint.y - bottomWindowPoint.y);
            }
        }

        m_material.SetFloatArray(Effect.s_dis, m_disParams);
    }

    /// <summary>
    /// Only LieFront and LieBack are handled; any other face leaves part null and the next lookup
    /// throws.
    /// </summary>
    public void SetEffect(Step step, params object[] extra)
    {
        ISwordPart part = null;
        float z = 0;

        switch (step.m_face)
        {
            case EOperateFace.LieFront:
                part = m_data.FindPart(ESwordDirection.Top);
                z = m_data.m_brickTop;
                break;
            case EOperateFace.LieBack:
                part = m_data.FindPart(ESwordDirection.Bottom);
                z = -m_data.m_brickBottom;
                break;
        }

        m_realLeftPoint = m_data.GetNode(part.Index, m_data.ValidBound.y).real;
        m_realLeftPoint.y = m_data.m_brickThickness;
        m_realLeftPoint.z = z;

        m_realRightPoint = m_data.GetNode(part.Index, m_data.ValidBound.x).real;
        m_realRightPoint.y = m_data.m_brickThickness;
        m_realRightPoint.z = z;

        // m_height ends as the greatest depth negated (or 0 when every value is negative), so
        // every proportion in RefreshEffect falls in -1..0.
        m_height = 0;
        m_values = step.m_values;

        for (int i = 0; i < m_values.Length; i++)
        {
            if (-m_values[i] < m_height)
            {
                m_height = -m_values[i];
            }
        }

        // Bottom point lies m_height along forward from the left point, so a negative height moves
        // it towards -z.
        m_realBottomPoint = m_realLeftPoint + (Vector3.forward * m_height);
    }
}
