// Stand-in for UnityEngine.AssetBundle (Unity engine): a plain holder; the game only passes it around (null).
namespace UnityEngine
{
    public class AssetBundle : Object
    {
    }
}
