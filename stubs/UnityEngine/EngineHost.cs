// Stand-in host side of the engine: what Player and the tests call to run frames, feed input and read the "screen".
using System;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        const float FrameSeconds = 1f / 30f;
        const int DragSteps = 5;

        /// <summary>Sets Application.dataPath and persistentDataPath; null keeps the current one.</summary>
        public static void SetPaths(string dataPath, string persistentDataPath)
        {
            Application.SetPaths(dataPath, persistentDataPath);
        }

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
            while (!done())
            {
                if (Time.realtimeSinceStartup >= end) return false;
                PacedFrame();
            }
            return true;
        }

        static void PacedFrame()
        {
            float next = Time.realtimeSinceStartup + FrameSeconds;
            Frame();
            int wait = (int)((next - Time.realtimeSinceStartup) * 1000);
            if (wait > 0) Thread.Sleep(wait);
        }

        /// <summary>The key is down for the next frame and released after it.</summary>
        public static void KeyDown(KeyCode key)
        {
            Input.QueueKey(key);
        }

        /// <summary>Press, release and click on the active object at that path (mouse and touch 0 alike); false if none.</summary>
        public static bool Click(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go == null) return false;
            Vector2 p = Pointer.ScreenPoint(go);
            Input.PlanPointer(TouchPhase.Began, p);
            Pointer.Aim(go);
            PacedFrame();
            Input.PlanPointer(TouchPhase.Ended, p);
            Pointer.Aim(go);
            PacedFrame();
            return true;
        }

        /// <summary>Press on the active object at that path, move by (dx, dy) over a few frames, release; false if none.</summary>
        public static bool Drag(string path, float dx, float dy)
        {
            GameObject go = GameObject.Find(path);
            if (go == null) return false;
            Move(Pointer.ScreenPoint(go), new Vector2(dx, dy), go);
            return true;
        }

        /// <summary>Press at the screen point (x, y), move by (dx, dy) over a few frames, release (a swipe, or a held press moved).</summary>
        public static void Swipe(float x, float y, float dx, float dy)
        {
            Move(new Vector2(x, y), new Vector2(dx, dy), null);
        }

        static void Move(Vector2 p, Vector2 d, GameObject go)
        {
            Input.PlanPointer(TouchPhase.Began, p);
            Pointer.Aim(go);
            PacedFrame();
            for (int i = 1; i <= DragSteps; i++)
            {
                Input.PlanPointer(TouchPhase.Moved, p + d * ((float)i / DragSteps));
                PacedFrame();
            }
            Input.PlanPointer(TouchPhase.Ended, p + d);
            PacedFrame();
        }

        /// <summary>The application goes to the background (true) or comes back (false): OnApplicationPause on every active behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Scene.s_live.ToArray())
                if (mb.m_onEnabled && !mb.m_destroyed) Scene.Call(mb, "OnApplicationPause", paused);
        }

        /// <summary>The active UI objects by path, with their texts, images and slider values; the active sounds; what OnGUI
        /// drew; then a count of other active objects. With a path: the active objects at and under it, world objects too,
        /// with their positions.</summary>
        public static string Screen(string path = null)
        {
            var sb = new StringBuilder();
            int world = 0;
            GameObject under = path == null ? null : GameObject.Find(path);
            if (path != null && under == null) return "no active object at " + path + "\n";
            foreach (GameObject g in Scene.AllInScene())
            {
                if (!g.activeInHierarchy || (under != null && !g.transform.IsChildOf(under.transform))) continue;
                AudioSource a = g.GetComponent<AudioSource>();
                bool sound = a != null && a.enabled;
                if (!(g.transform is RectTransform) && under == null && !sound) { world++; continue; }
                sb.Append(PathOf(g.transform));
                if (sound) sb.Append(" sound=").Append(a.clip != null ? a.clip.name : "none");
                if (!(g.transform is RectTransform) && under != null) sb.Append(" pos=").Append(g.transform.position.x.ToString("0.##")).Append(',').Append(g.transform.position.y.ToString("0.##")).Append(',').Append(g.transform.position.z.ToString("0.##"));
                if (g.GetComponent<UI.Text>() is UI.Text t && t.enabled) sb.Append(" text=\"").Append(t.text).Append('"');
                if (g.GetComponent<UI.Image>() is UI.Image i && i.enabled)
                {
                    sb.Append(" image=").Append(i.sprite != null ? i.sprite.name : "none");
                    if (i.fillAmount < 1) sb.Append(" fill=").Append(i.fillAmount.ToString("0.##"));
                }
                if (g.GetComponent<UI.RawImage>() is UI.RawImage r && r.enabled) sb.Append(" texture=").Append(r.texture != null ? r.texture.name : "none");
                if (g.GetComponent<UI.Slider>() is UI.Slider s) sb.Append(" slider=").Append(s.value.ToString("0.##"));
                if (g.GetComponent<UI.Button>() != null) sb.Append(" [button]");
                sb.Append('\n');
            }
            if (under != null) return sb.ToString();
            foreach (string text in GUI.s_drawn) sb.Append("GUI \"").Append(text).Append("\"\n");
            return sb.Append("(").Append(world).Append(" other active objects)\n").ToString();
        }

        static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

        /// <summary>Parses a plain-text GameObject file (GameObjectText.cs) and creates it in the scene (messages run).</summary>
        public static GameObject LoadView(string file)
        {
            return GameObjectText.Parse(File.ReadAllText(file), file, true);
        }

        /// <summary>Destroys every object and clears the stand-in's static state (tests).</summary>
        public static void Reset()
        {
            Scene.Reset();
            Loop.Reset();
            Time.Reset();
            Input.Reset();
            Pointer.Reset();
            AssetBundle.Reset();
            PlayerPrefs.Forget();
            GUI.s_drawn.Clear();
            EventSystem.current = null;
        }
    }
}
