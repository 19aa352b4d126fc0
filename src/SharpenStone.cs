/*
 * A sharpening stone tool with a flat profile: its reach is 1 or the given width, the camera does
 * not follow it, and Set only rescales it.
 */
using UnityEngine;
using DG.Tweening;

[DefaultExecutionOrder(-1)]
public class SharpenStone : MonoBehaviour, IControlTool
{
    Transform m_transform;
    Vector3 m_size;

    public bool CameraFollow => false;

    public Transform Transform => m_transform;

    public Vector3 Size => m_size;

    private void Awake()
    {
        m_transform = transform;
        m_size = m_transform.localScale;
        // The absolute x value keeps Size positive when a negative scale flips the stone.
        m_size.x = Mathf.Abs(m_size.x);
    }
    public float Evaluate(float t) => 1f;

    public float Evaluate(Vector3 size, float delta) => size.x;

    public void Set(AnimationCurve curve, Vector3 scale, bool mirror)
    {
        m_transform.localScale = m_size = scale;
    }
}
