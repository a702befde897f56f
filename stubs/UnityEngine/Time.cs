// Stand-in for UnityEngine.Time: game time advanced by the frame loop from a real clock.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        static float s_lastFrameReal = -1;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup => (float)s_clock.Elapsed.TotalSeconds;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float maximumDeltaTime { get; set; } = 1f / 3f;

        /// <summary>Start of a frame: the real time since the last frame, capped, scaled.</summary>
        internal static void BeginFrame()
        {
            float now = realtimeSinceStartup;
            float dt = s_lastFrameReal < 0 ? 0f : now - s_lastFrameReal;
            s_lastFrameReal = now;
            if (dt > maximumDeltaTime) dt = maximumDeltaTime;
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            s_lastFrameReal = -1;
            time = deltaTime = 0;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
