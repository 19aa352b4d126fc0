// Stand-in for UnityEngine.Time (Unity engine): simulated fixed-step time advanced by EngineLoop.Step.
// realtimeSinceStartup is simulated too (the unscaled game time), so runs are deterministic.
namespace UnityEngine
{
    public static class Time
    {
        private static double s_time;
        private static double s_unscaledTime;
        private static double s_fixedTime;
        private static float s_deltaTime;
        private static float s_unscaledDeltaTime;
        private static int s_frameCount;
        private static bool s_inFixedStep;

        // Inside FixedUpdate, deltaTime and time report the fixed step and the fixed clock, as in Unity.
        public static float deltaTime => s_inFixedStep ? fixedDeltaTime : s_deltaTime;
        public static float unscaledDeltaTime => s_unscaledDeltaTime;
        public static float realtimeSinceStartup => (float)s_unscaledTime;
        public static int frameCount => s_frameCount;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;

        internal static double preciseTime => s_time;

        internal static void BeginFrame(float frameTime)
        {
            s_frameCount++;
            s_unscaledDeltaTime = frameTime;
            s_deltaTime = frameTime * timeScale;
            s_unscaledTime += frameTime;
            s_time += s_deltaTime;
        }

        // Advances the fixed clock by one step when it lags the game clock; false when caught up.
        internal static bool BeginFixedStep()
        {
            float step = fixedDeltaTime;
            if (step <= 0f || s_fixedTime + step > s_time + 1e-7)
            {
                return false;
            }
            s_fixedTime += step;
            s_inFixedStep = true;
            return true;
        }

        internal static void EndFixedStep()
        {
            s_inFixedStep = false;
        }

        internal static void ResetState()
        {
            s_time = 0;
            s_unscaledTime = 0;
            s_fixedTime = 0;
            s_deltaTime = 0f;
            s_unscaledDeltaTime = 0f;
            s_frameCount = 0;
            s_inFixedStep = false;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
        }
    }
}
