// Stand-in host side of the engine: what Player and the tests call to run frames, feed input and read the "screen".
using System;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        const float FrameSeconds = 1f / 30f;

        /// <summary>Runs one frame now (Time advances by the real clock).</summary>
        public static void Frame()
        {
            Loop.Frame();
        }

        /// <summary>Runs frames in real time (~30 fps) for that long.</summary>
        public static void Run(float seconds)
        {
            RunUntil(() => false, seconds);
        }

        /// <summary>Runs frames (~30 fps) until done() is true; false if the time ran out first.</summary>
        public static bool RunUntil(Func<bool> done, float timeoutSeconds)
        {
            float end = Time.realtimeSinceStartup + timeoutSeconds;
            while (true)
            {
                if (done()) return true;
                if (Time.realtimeSinceStartup >= end) return false;
                float next = Time.realtimeSinceStartup + FrameSeconds;
                Frame();
                int wait = (int)((next - Time.realtimeSinceStartup) * 1000);
                if (wait > 0) Thread.Sleep(wait);
            }
        }

        /// <summary>Destroys every object and clears the stand-in's static state (tests).</summary>
        public static void Reset()
        {
            Scene.Reset();
            Loop.Reset();
            Time.Reset();
        }
    }
}
