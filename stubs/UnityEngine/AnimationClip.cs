// Stand-in for UnityEngine.AnimationClip (Unity engine): a named clip with a length; nothing is animated.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
    }
}
