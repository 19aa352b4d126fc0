/*
 * Drives the sharpening-step shader on a blade. Attach gives the renderer its own copy of the
 * sharp material and starts a looping pulse of the tip power. SetEffect projects the step's world
 * points and band width into viewport bounds for the shader. RefreshEffect rescales the step's
 * values into per-row widths. Attach must run before SetEffect or RefreshEffect, and Detach
 * restores the base material.
 */
using System;
using System.Linq;

using UnityEngine;

using DG.Tweening;

/// <summary>
/// 开刃步骤效果
/// </summary>
public class SharpStepEffect : ISwordEffect
{
    /// <summary>
    /// Fixes the length of m_disParams, so a step can supply at most this many values.
    /// </summary>
    public const int SHARP_EFFECT_SEGMENT = 200;

    private static readonly int s_tipPower = Shader.PropertyToID("_TipPower");

    private float[] m_values;

    private float m_sharpWidth;
    private float m_width;

    private SwordData m_data;

    private Camera m_camera;
    private Material m_material;
    private MeshRenderer m_renderer;

    private Tween m_tween;

    public SharpStepEffect()
    {
        m_camera = CameraManager.MainCamera;
    }

    public Material Material => m_material;

    public void Attach(Transform root, SwordData data)
    {
        m_data = data;

        m_renderer = root.GetComponent<MeshRenderer>();

        // Instantiating gives this blade its own material, so the tween and arrays set here leave
        // the shared SharpMat asset untouched.
        m_material = m_renderer.material =
            GameObject.Instantiate(SingletonStatic<GameManager>.Instance.SharpMat);

        m_material.SetFloat(s_tipPower, 0.8f);

        if (m_tween != null)
        {
            m_tween.Kill();
        }

        // Pulses tip power from 0.8 to 0.3 and back, 1.2 seconds each way, looping forever;
        // auto-kill is off so the tween lives until Attach or Detach kills it.
        m_tween = m_material.DOFloat(0.3f, s_tipPower, 1.2f)
                            .SetEase(Ease.InOutSine)
                            .SetLoops(-1, LoopType.Yoyo)
                            .SetAutoKill(false);
    }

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

    private readonly float[] m_bound = new float[6];
    private readonly float[] m_disParams = new float[SHARP_EFFECT_SEGMENT];

    public void RefreshEffect()
    {
        for (int i = 0; i <= m_values.Length - 1; i++)
        {
            // Example: value 0.5 with sharp width 2 and viewport width 0.1 gives 0.025, a quarter
            // of the band.
            float proportion = m_values[i] / m_sharpWidth;
            m_disParams[i] = proportion * m_width;
        }

        m_material.SetFloatArray(Effect.s_dis, m_disParams);
    }

    public void SetEffect(Step step, params object[] extra)
    {
        ISwordPart part = m_data.FindPart(ESwordDirection.Center);

        Vector3 lastRealRightPoint  = (Vector3)extra[0];
        Vector3 currentRealLeftPoint = (Vector3)extra[1];

        m_values = step.m_values;

        Vector3 top = m_data.GetNode(part.Index, m_data.ValidBound_Changed.y).real_changed;
        Vector3 bottom = m_data.GetNode(part.Index, m_data.ValidBound_Changed.x).real_changed;
        top.y = bottom.y = m_data.m_brickThickness;

        float sharpWidth = step.m_sharpWidth;

        Vector3 lastRightWindowPoint = m_camera.WorldToViewportPoint(lastRealRightPoint);
        Vector3 currentLeftWindowPoint = m_camera.WorldToViewportPoint(currentRealLeftPoint);

        // Viewport width of the sharp band, found by projecting a point sharpWidth to the right of
        // the current left point and taking the x difference.
        float width = m_camera.WorldToViewportPoint(currentRealLeftPoint + (sharpWidth * Vector3.right)).x - currentLeftWindowPoint.x;

        Vector3 topWindowPoint = m_camera.WorldToViewportPoint(top);
        Vector3 bottomWindowPoint = m_camera.WorldToViewportPoint(bottom);

        m_bound[0] = lastRightWindowPoint.x;
        m_bound[1] = currentLeftWindowPoint.x;
        m_bound[2] = bottomWindowPoint.y;
        m_bound[3] = topWindowPoint.y;
        m_bound[4] = width;
        m_bound[5] = m_values.Length;

        m_material.SetFloatArray(Effect.s_bound, m_bound);

        // Kept so RefreshEffect can rescale values later without projecting the points again.
        m_sharpWidth = sharpWidth;
        m_width = width;

        RefreshEffect();
    }
}
