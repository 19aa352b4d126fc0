/*
 * Blurs the camera image in OnRenderImage by scaling it by m_percent, running the blur material
 * m_iteration times with _Blur set from m_blur, and scaling back into the output; when disabled it
 * copies the image through unchanged.
 */
using UnityEngine;

public class CharacterPostRender : MonoBehaviour
{
    public bool m_start;
    public int m_iteration;
    public float m_blur;
    public Material m_material;
    public float m_percent = 1;

    /// <summary>
    /// Looked up once per type, so SetFloat on each frame skips the string lookup.
    /// </summary>
    static readonly int s_blur = Shader.PropertyToID("_Blur");

    void OnRenderImage(RenderTexture source, RenderTexture dest)
    {
        // Any of these passes the frame through untouched, so turning the effect off costs only a
        // single copy.
        if (!m_start || !m_material || m_iteration == 0)
        {
            Graphics.Blit(source, dest);
            return;
        }

        // The work size scales with m_percent: a 1920x1080 source at 0.5 gives two 960x540
        // buffers, and the final Blit stretches the result back to dest.
        var width = (int)(source.width * m_percent);
        var height = (int)(source.height * m_percent);
        RenderTexture rtBuffer = RenderTexture.GetTemporary(width, height, 0, source.format);
        RenderTexture rtBuffer2 = RenderTexture.GetTemporary(width, height, 0, source.format);

        Graphics.Blit(source, rtBuffer);
        m_material.SetFloat(s_blur, m_blur);
        for (int i = 0; i < m_iteration; i++)
        {
            // Every pass leaves its result in rtBuffer2. The first pass writes there directly;
            // later passes blur into rtBuffer and copy it back.
            if (i == 0)
            {
                Graphics.Blit(rtBuffer, rtBuffer2, m_material);
            }
            else
            {
                Graphics.Blit(rtBuffer2, rtBuffer, m_material);
                Graphics.Blit(rtBuffer, rtBuffer2);
            }
        }
        Graphics.Blit(rtBuffer2, dest);
        // Both buffers come from Unity's temporary pool each frame and go back here, so nothing is
        // kept between frames.
        RenderTexture.ReleaseTemporary(rtBuffer);
        RenderTexture.ReleaseTemporary(rtBuffer2);
    }
}
