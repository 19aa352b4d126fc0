// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture, Cubemap, RenderBuffer and their enums (Unity engine):
// size and format holders, no pixels.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Shadowmap = 3,
        RGB565 = 4,
        ARGB4444 = 5,
        ARGB1555 = 6,
        Default = 7,
        DefaultHDR = 9,
        ARGBFloat = 11,
        RFloat = 14,
        R8 = 16,
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2,
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3,
    }

    public class Texture : Object
    {
        protected int m_width;
        protected int m_height;

        public int width => m_width;
        public int height => m_height;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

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
        public Cubemap(int width, TextureFormat format, bool mipChain)
        {
            m_width = m_height = width;
        }
    }

    // Stands for a render target's colour or depth surface; only identifies its texture.
    public struct RenderBuffer
    {
        internal RenderTexture m_owner;
        internal bool m_isDepth;
    }

    public class RenderTexture : Texture
    {
        private static readonly List<RenderTexture> s_pool = new List<RenderTexture>();
        private static readonly List<RenderTexture> s_inUse = new List<RenderTexture>();

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_width = width;
            m_height = height;
            this.depth = depth;
            this.format = format;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public RenderBuffer colorBuffer => new RenderBuffer { m_owner = this };
        public RenderBuffer depthBuffer => new RenderBuffer { m_owner = this, m_isDepth = true };
        public static RenderTexture active { get; set; }

        // Stand-in only: temporaries handed out and not yet released.
        public static int temporaryInUseCount => s_inUse.Count;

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
