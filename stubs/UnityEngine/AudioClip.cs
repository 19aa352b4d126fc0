// Stand-in for UnityEngine.AudioClip (Unity engine): a named silent clip; audio is never played.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip(string name)
        {
            this.name = name;
        }

        public float length => 0f;
        public int samples => 0;
        public int channels => 1;
        public int frequency => 44100;
    }
}
