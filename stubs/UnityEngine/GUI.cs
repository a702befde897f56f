// Stand-in for the immediate-mode GUI and Gizmos (GUI, GUIStyle, Gizmos): a frame's GUI texts are kept for the host's screen, buttons are never pressed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public static class GUI
    {
        /// <summary>What OnGUI drew in the last frame (Loop.Frame clears it).</summary>
        internal static readonly List<string> s_drawn = new List<string>();

        public static bool Button(Rect position, string text) { s_drawn.Add(text); return false; }
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
