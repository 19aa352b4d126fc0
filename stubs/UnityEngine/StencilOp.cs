// Stand-in for UnityEngine.Rendering.StencilOp (Unity engine): the stencil operations, by their values.
namespace UnityEngine.Rendering
{
    public enum StencilOp
    {
        Keep = 0,
        Zero = 1,
        Replace = 2,
        IncrementSaturate = 3,
        DecrementSaturate = 4,
        Invert = 5,
        IncrementWrap = 6,
        DecrementWrap = 7
    }
}
