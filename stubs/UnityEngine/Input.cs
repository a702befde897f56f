// Stand-in for UnityEngine.Input, Screen and Touch: keys and one pointer (mouse and touch 0 alike), fed by the host per frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, F4 = 285 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Defaults to 1280 by 720 and changes only when the host sets it; Unity's Screen.width and
        /// height are read-only and report the real window size.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_queued = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
        static TouchPhase? s_plan, s_phase;
        static Vector2 s_planPos, s_pos, s_delta;

        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        /// <summary>
        /// Reads the same one-frame set as GetKey, so a key queued on consecutive frames reports
        /// down on each of them; Unity reports down only on the first frame of a hold.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);

        public static Vector3 mousePosition => s_pos;
        public static bool GetMouseButton(int button) => button == 0 && s_phase.HasValue && s_phase != TouchPhase.Ended && s_phase != TouchPhase.Canceled;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_phase == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_phase == TouchPhase.Ended;

        public static int touchCount => s_phase.HasValue ? 1 : 0;
        public static Touch GetTouch(int index)
        {
            if (index != 0 || !s_phase.HasValue) throw new System.ArgumentException("Index out of bounds.");
            return new Touch { position = s_pos, phase = s_phase.Value };
        }

        /// <summary>Host: the key is down for the next frame only (released in the one after).</summary>
        internal static void QueueKey(KeyCode key) { s_queued.Add(key); }

        /// <summary>Host: the pointer's phase and position for the next frame.</summary>
        internal static void PlanPointer(TouchPhase phase, Vector2 position) { s_plan = phase; s_planPos = position; }

        internal static void BeginFrame()
        {
            s_up = s_held;
            s_held = new HashSet<KeyCode>(s_queued);
            s_queued.Clear();
            if (s_plan.HasValue)
            {
                s_delta = s_planPos - s_pos;
                s_pos = s_planPos;
                s_phase = s_plan;
                s_plan = null;
            }
            else
            {
                s_delta = Vector2.zero;
                // A press left alone stays down without moving; a released pointer is gone.
                s_phase = s_phase == TouchPhase.Ended || s_phase == TouchPhase.Canceled || !s_phase.HasValue ? (TouchPhase?)null : TouchPhase.Stationary;
            }
        }

        internal static bool PointerPressed => s_phase.HasValue;
        internal static TouchPhase? Phase => s_phase;
        internal static Vector2 Delta => s_delta;

        internal static void Reset()
        {
            s_queued.Clear();
            s_held = new HashSet<KeyCode>();
            s_up = new HashSet<KeyCode>();
            s_plan = s_phase = null;
            s_pos = s_delta = s_planPos = Vector2.zero;
        }
    }
}
