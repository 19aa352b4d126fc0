// Stand-in for the ad SDK's Unity side (ByteDance.Union): SDK, AdNative, AdOrientation, the dislike listener and
// callback, and the reward-ad listener interfaces. No ad is ever requested or shown.
namespace ByteDance.Union
{
    public static class SDK
    {
        public static string Version => "stand-in";

        // Stand-in only: how many times permission was asked for.
        public static int permissionRequests { get; private set; }

        public static AdNative CreateAdNative()
        {
            return new AdNative();
        }

        public static void RequestPermissionIfNecessary()
        {
            permissionRequests++;
        }
    }

    public sealed class AdNative
    {
    }

    public enum AdOrientation
    {
        Vertical,
        Horizontal,
    }

    public interface IDislikeInteractionListener
    {
    }

    // Passed to Java in place of the listener, which it keeps.
    public sealed class DislikeInteractionCallback
    {
        public readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            this.listener = listener;
        }
    }

    public interface IRewardAdInteractionListener
    {
    }

    public interface IRewardVideoAdListener
    {
    }
}
