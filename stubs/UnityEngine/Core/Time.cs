// Stand-in for UnityEngine's Time (Unity engine API), for running the game's scripts outside Unity.
// The host's frame loop advances it by a fixed step (EngineHost.FixedStep).
namespace UnityEngine
{
    public static class Time
    {
        private static float timeScaleValue = 1f;

        internal static double timeExact;
        internal static double unscaledTimeExact;

        public static float time => (float)timeExact;

        public static float deltaTime { get; private set; }

        public static float unscaledTime => (float)unscaledTimeExact;

        public static float unscaledDeltaTime { get; private set; }

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get => timeScaleValue;
            set => timeScaleValue = value < 0f ? 0f : value;
        }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            unscaledTimeExact += step;
            deltaTime = step * timeScaleValue;
            timeExact += (double)step * timeScaleValue;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScaleValue = 1f;
            timeExact = 0;
            unscaledTimeExact = 0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
        }
    }
}
