// Stand-in for UnityEngine.Rendering.StencilOp (Unity engine): the stencil operations, by their values.
namespace UnityEngine.Rendering
{
    public enum StencilOp
    {
        Replace = 2
    }
}
