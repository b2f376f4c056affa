// Stand-in for Unity's UnityEngine.Time: the frame driver advances it by a fixed step.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// Same as time here; Unity's restarts at each scene load.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            unscaledTime += seconds;
            // Moves only with Advance here; Unity's follows the real clock.
            realtimeSinceStartup += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void ResetClock()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = fixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
