// Stand-in for UnityEngine.Time (engine): a frame is 1/30 s of game time and nothing sleeps.
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameSeconds = 1f / 30f;

        private static float s_TimeScale = 1f;

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float time { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void BeginFrame()
        {
            frameCount++;
            // Unity measures unscaledDeltaTime from the real time between frames, but here every
            // frame adds the same fixed step, and deltaTime is that step times timeScale.
            unscaledDeltaTime = FrameSeconds;
            deltaTime = FrameSeconds * s_TimeScale;
            unscaledTime += unscaledDeltaTime;
            time += deltaTime;
        }
    }
}
