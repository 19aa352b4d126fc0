/*
 * Pushes stencil settings (reference ID, operation, write mask and read mask) into the material
 * properties _StencilID, _StencilOperation, _StencilWriteMask and _StencilReadMask. The SetMask
 * overloads store new values and call Refresh, which applies them to every Renderer below this
 * object, inactive ones included. Refresh(Image) applies the same values to a single UI image.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class MaskItem3D : MonoBehaviour
{
    [SerializeField]
    private StencilOp m_Operation;
    [SerializeField, Range(0, 255)]
    private byte m_ID = 1;
    [SerializeField, Range(0, 255)]
    private byte m_WriteMask = 255;
    [SerializeField, Range(0, 255)]
    private byte m_ReadMask = 255;

    public void SetMask(byte id)
    {
        m_ID = id;
        Refresh();
    }
    public void SetMask(byte id, StencilOp op, byte writeMask, byte readMask)
    {
        m_ID = id;
        m_Operation = op;
        m_WriteMask = writeMask;
        m_ReadMask = readMask;
        Refresh();
    }

    public void Refresh()
    {
        var renderers = GetComponentsInChildren<Renderer>(true);
        foreach (var render in renderers)
        {
            // Reading .material gives each renderer its own material instance, so other objects
            // that share the source material keep their values.
            var mat = render.material;
            mat.SetInt("_StencilID", m_ID);
            mat.SetInt("_StencilOperation", (int)m_Operation);
            mat.SetInt("_StencilWriteMask", m_WriteMask);
            mat.SetInt("_StencilReadMask", m_ReadMask);
        }
    }

    public void Refresh(Image img)
    {
        var mat = img.material;
        mat.SetInt("_StencilID", m_ID);
        mat.SetInt("_StencilOperation", (int)m_Operation);
        mat.SetInt("_StencilWriteMask", m_WriteMask);
        mat.SetInt("_StencilReadMask", m_ReadMask);
    }
}
