// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture, Cubemap, RenderBuffer and their enums (Unity engine):
// size and format holders, no pixels.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public enum RenderTextureFormat
    {
        Default = 7
    }

    public class Texture : Object
    {
        protected int m_width;
        protected int m_height;

        public int width => m_width;
        public int height => m_height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// The mipChain argument is ignored in this stub, unlike Unity, which gives the texture a
        /// full mip chain when it is true; no pixel storage is created.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            m_width = width;
            m_height = height;
            this.format = format;
        }

        public TextureFormat format { get; private set; }
    }

    public class Cubemap : Texture
    {
    }

    // Stands for a render target's colour or depth surface; holds nothing here.
    public struct RenderBuffer
    {
    }

    public class RenderTexture : Texture
    {
        private static readonly List<RenderTexture> s_pool = new List<RenderTexture>();
        private static readonly List<RenderTexture> s_inUse = new List<RenderTexture>();

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_width = width;
            m_height = height;
            this.depth = depth;
            this.format = format;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }

        /// <summary>
        /// The pool here is never trimmed, unlike Unity, which frees temporaries left unused for a
        /// few frames.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0,
            RenderTextureFormat format = RenderTextureFormat.Default)
        {
            for (int i = 0; i < s_pool.Count; i++)
            {
                RenderTexture rt = s_pool[i];
                if (rt.m_width == width && rt.m_height == height && rt.depth == depthBuffer && rt.format == format)
                {
                    s_pool.RemoveAt(i);
                    s_inUse.Add(rt);
                    return rt;
                }
            }
            var created = new RenderTexture(width, height, depthBuffer, format) { name = "TempBuffer" };
            s_inUse.Add(created);
            return created;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp is null || !s_inUse.Remove(temp))
            {
                return;
            }
            s_pool.Add(temp);
        }
    }
}
