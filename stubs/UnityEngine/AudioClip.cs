// Stand-in for UnityEngine.AudioClip (Unity engine): a named silent clip; audio is never played.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip(string name)
        {
            this.name = name;
        }
    }
}
