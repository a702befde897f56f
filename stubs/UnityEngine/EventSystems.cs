// Stand-in for UnityEngine.EventSystems: handler interfaces, pointer data, raycasts over UI rects, and dispatch of the host's pointer.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is not stored here, unlike Unity, where the event data keeps
        /// it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public bool dragging { get; set; }
        public bool eligibleForClick { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public Vector2 screenPosition { get; set; }
        public int index { get; set; }
    }

    /// <summary>One per scene in Unity; current is the last one enabled.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }
        /// <summary>
        /// Disabling the current event system leaves current null even if another one is still
        /// enabled. Unity keeps a list of enabled event systems and falls back to one of them.
        /// </summary>
        void OnDisable() { if (current == this) current = null; }

        /// <summary>Whether the pointer is over a UI raycast target.</summary>
        public bool IsPointerOverGameObject() => Pointer.Hits(Input.mousePosition).Count > 0;
        /// <summary>The same for a touch's finger id: the one pointer is mouse and touch 0 alike.</summary>
        public bool IsPointerOverGameObject(int pointerId) => IsPointerOverGameObject();

        /// <summary>Active raycast-target Graphics whose screen rect holds the position, top-most first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (GameObject g in Pointer.Hits(eventData.position))
                raycastResults.Add(new RaycastResult { gameObject = g, screenPosition = eventData.position, index = raycastResults.Count });
        }
    }

    /// <summary>Unity's EventTrigger: every handler as a virtual method (the game derives its listener from it).</summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Every handler here has an empty body. Unity's EventTrigger runs the matching entries of
        /// its triggers list.
        /// </summary>
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerClick(PointerEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    /// <summary>Unity's pointer input module for the one host pointer, run at the start of each frame (Loop.Frame).</summary>
    internal static class Pointer
    {
        static PointerEventData s_data;
        static GameObject s_hover, s_target;

        /// <summary>Host: the object pressed or pointed at in the next frame (null: whatever is under the pointer).</summary>
        internal static void Aim(GameObject target) { s_target = target; }

        internal static Rect ScreenRect(RectTransform rt)
        {
            Rect r = rt.rect;
            Vector3 a = rt.TransformPoint(new Vector3(r.xMin, r.yMin)), b = rt.TransformPoint(new Vector3(r.xMax, r.yMax));
            return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
        }

        /// <summary>UI units are screen pixels: a UI object's screen point is the centre of its rect.</summary>
        internal static Vector2 ScreenPoint(GameObject g) =>
            g.transform is RectTransform rt ? ScreenRect(rt).center : (Vector2)g.transform.position;

        internal static List<GameObject> Hits(Vector2 pos)
        {
            var hits = new List<GameObject>();
            foreach (GameObject g in Scene.AllInScene())
            {
                if (!g.activeInHierarchy || !(g.transform is RectTransform rt)) continue;
                var graphic = g.GetComponent<UI.Graphic>();
                if (graphic != null && graphic.enabled && graphic.raycastTarget && ScreenRect(rt).Contains(pos)) hits.Add(g);
            }
            // Here, top-most means later in scene order, because the list is reversed. Unity
            // instead sorts hits by canvas and draw depth.
            hits.Reverse();
            return hits;
        }

        static bool Live(Component c) => !(c is Behaviour b) || b.isActiveAndEnabled;

        static bool Execute<T>(GameObject g, Action<T> call)
        {
            if (g == null) return false;
            bool any = false;
            foreach (Component c in g.GetComponents<Component>())
                if (c is T handler && Live(c))
                {
                    any = true;
                    try { call(handler); } catch (Exception e) { Debug.LogException(e); }
                }
            return any;
        }

        static GameObject Handler<T>(GameObject g)
        {
            for (Transform t = g?.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.GetComponents<Component>())
                    if (c is T && Live(c)) return t.gameObject;
            return null;
        }

        /// <summary>Exit to the old hover object and its parents, enter to the new one and its parents, below their common parent.</summary>
        static void Hover(GameObject g)
        {
            if (g == s_hover) return;
            Transform common = null;
            for (Transform a = s_hover?.transform; a != null && common == null; a = a.parent)
                if (g != null && g.transform.IsChildOf(a)) common = a;
            for (Transform t = s_hover?.transform; t != null && t != common; t = t.parent)
                Execute<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(s_data));
            s_hover = g;
            s_data.pointerEnter = g;
            for (Transform t = g?.transform; t != null && t != common; t = t.parent)
                Execute<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(s_data));
        }

        internal static void Process()
        {
            TouchPhase? phase = Input.Phase;
            if (!phase.HasValue) { s_target = null; return; }
            Vector2 pos = Input.mousePosition;
            GameObject over = s_target != null ? s_target : (Hits(pos).Count > 0 ? Hits(pos)[0] : null);
            s_target = null;
            if (phase == TouchPhase.Began)
            {
                s_data = new PointerEventData(EventSystem.current) { position = pos, pressPosition = pos, eligibleForClick = true };
                Hover(over);
                GameObject down = Handler<IPointerDownHandler>(over);
                Execute<IPointerDownHandler>(down, h => h.OnPointerDown(s_data));
                s_data.pointerPress = down ?? Handler<IPointerClickHandler>(over);
                s_data.pointerDrag = Handler<IDragHandler>(over);
                return;
            }
            if (s_data == null) return;
            s_data.delta = Input.Delta;
            s_data.position = pos;
            if (phase == TouchPhase.Moved)
            {
                Hover(over);
                if (s_data.pointerDrag == null) return;
                // Dragging begins on the first Moved frame. Unity's input module waits until the
                // pointer has moved past a pixel drag threshold.
                if (!s_data.dragging)
                {
                    Execute<IBeginDragHandler>(s_data.pointerDrag, h => h.OnBeginDrag(s_data));
                    s_data.dragging = true;
                    if (s_data.pointerPress != s_data.pointerDrag)
                    {
                        Execute<IPointerUpHandler>(s_data.pointerPress, h => h.OnPointerUp(s_data));
                        s_data.eligibleForClick = false;
                        s_data.pointerPress = null;
                    }
                }
                Execute<IDragHandler>(s_data.pointerDrag, h => h.OnDrag(s_data));
            }
            else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
            {
                Execute<IPointerUpHandler>(s_data.pointerPress, h => h.OnPointerUp(s_data));
                if (s_data.eligibleForClick && s_data.pointerPress != null && s_data.pointerPress == Handler<IPointerClickHandler>(over))
                    Execute<IPointerClickHandler>(s_data.pointerPress, h => h.OnPointerClick(s_data));
                if (s_data.dragging) Execute<IEndDragHandler>(s_data.pointerDrag, h => h.OnEndDrag(s_data));
                // The hover always ends on release, as Unity does when a touch is lifted. A Unity
                // mouse keeps hovering after the button is released.
                Hover(null);
                s_data = null;
            }
        }

        internal static void Reset() { s_data = null; s_hover = s_target = null; }
    }
}
