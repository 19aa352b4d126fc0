// Stand-in for UnityEngine.Graphics (Unity engine): Blit draws nothing and is recorded for tests.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Graphics
    {
        // Stand-in only: one entry per Blit call, in call order. Pass -1 means "all passes" as in Unity.
        public struct BlitCall
        {
            public Texture source;
            public RenderTexture dest;
            public Material material;
            public int pass;
        }

        public static readonly List<BlitCall> blits = new List<BlitCall>();

        public static void Blit(Texture source, RenderTexture dest)
        {
            Blit(source, dest, null, -1);
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1)
        {
            blits.Add(new BlitCall { source = source, dest = dest, material = mat, pass = pass });
        }
    }
}
