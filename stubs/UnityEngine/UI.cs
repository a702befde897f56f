// Stand-in for UnityEngine.UI (Graphic, Text, Image, RawImage, Button, Slider, ScrollRect, CanvasScaler), Canvas and RectTransformUtility: values the code sets and reads, pointer reactions; nothing is drawn or laid out.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// Slider and ScrollRect derive their values from screen rects given by
    /// EventSystems.Pointer.ScreenRect, while the root Canvas sizes its own RectTransform to the
    /// screen when enabled.
    /// </summary>
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    /// <summary>A root canvas (not world space) covers the screen: centred, the screen's size, so UI units are pixels.</summary>
    public class Canvas : MonoBehaviour
    {
        public RenderMode renderMode { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }

        void OnEnable()
        {
            if (renderMode == RenderMode.WorldSpace || !(transform is RectTransform rt)) return;
            if (rt.parent != null && rt.parent.GetComponentInParent<Canvas>() != null) return;
            rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            rt.localScale = Vector3.one;
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>Plain model: UI units are screen pixels and the camera is ignored.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            // Always true here, whereas Unity returns false when the screen point's ray misses the
            // rect's plane.
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        float m_FillAmount = 1;
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable() => interactable;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // The pointer button is not checked here; Unity's Button reacts only to the left
            // button.
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    /// <summary>Left to right: a press or drag sets the value from the pointer's place along the slider's rect.</summary>
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float m_Value;
        /// <summary>
        /// Setting minValue or maxValue here leaves the current value as it is, unclamped, until
        /// the next set; Unity's Slider re-clamps the value when either bound changes.
        /// </summary>
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public bool wholeNumbers { get; set; }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float value
        {
            get => m_Value;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }

        public float normalizedValue
        {
            get => Mathf.Approximately(minValue, maxValue) ? 0 : (m_Value - minValue) / (maxValue - minValue);
            set => this.value = minValue + (maxValue - minValue) * value;
        }

        void SetFromPointer(PointerEventData e)
        {
            if (!IsActive() || !IsInteractable() || !(transform is RectTransform rt)) return;
            Rect r = EventSystems.Pointer.ScreenRect(rt);
            if (r.width > 0) normalizedValue = Mathf.Clamp01((e.position.x - r.xMin) / r.width);
        }

        public virtual void OnPointerDown(PointerEventData eventData) { SetFromPointer(eventData); }
        public virtual void OnDrag(PointerEventData eventData) { SetFromPointer(eventData); }
    }

    /// <summary>Dragging moves the content (kept inside the viewport); normalized positions follow from the rects.</summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        RectTransform View => viewport != null ? viewport : transform as RectTransform;

        float GetNormalized(int axis)
        {
            if (content == null || View == null) return 0;
            Rect c = EventSystems.Pointer.ScreenRect(content), v = EventSystems.Pointer.ScreenRect(View);
            float cMin = axis == 0 ? c.xMin : c.yMin, vMin = axis == 0 ? v.xMin : v.yMin;
            float room = axis == 0 ? c.width - v.width : c.height - v.height;
            return room <= 0 ? (vMin > cMin ? 1 : 0) : (vMin - cMin) / room;
        }

        void SetNormalized(int axis, float value)
        {
            if (content == null || View == null) return;
            Rect c = EventSystems.Pointer.ScreenRect(content), v = EventSystems.Pointer.ScreenRect(View);
            float room = axis == 0 ? c.width - v.width : c.height - v.height;
            float shift = axis == 0 ? v.xMin - value * room - c.xMin : v.yMin - value * room - c.yMin;
            if (Math.Abs(shift) < 1e-4f) return;
            content.position += axis == 0 ? new Vector3(shift, 0, 0) : new Vector3(0, shift, 0);
            onValueChanged.Invoke(normalizedPosition);
        }

        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(0, value); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(1, value); }
        public Vector2 normalizedPosition
        {
            get => new Vector2(GetNormalized(0), GetNormalized(1));
            set { SetNormalized(0, value.x); SetNormalized(1, value.y); }
        }

        /// <summary>No inertia in the stand-in: nothing to stop.</summary>
        public void StopMovement() { }

        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (content == null || !IsActive()) return;
            if (horizontal) horizontalNormalizedPosition = Mathf.Clamp01(Shifted(0, eventData.delta.x));
            if (vertical) verticalNormalizedPosition = Mathf.Clamp01(Shifted(1, eventData.delta.y));
        }

        /// <summary>The normalized position after moving the content by d pixels on that axis.</summary>
        float Shifted(int axis, float d)
        {
            Rect c = EventSystems.Pointer.ScreenRect(content), v = EventSystems.Pointer.ScreenRect(View);
            float room = axis == 0 ? c.width - v.width : c.height - v.height;
            return room <= 0 ? GetNormalized(axis) : GetNormalized(axis) - d / room;
        }
    }

    /// <summary>No scaling in the stand-in: UI units are screen pixels.</summary>
    public class CanvasScaler : UIBehaviour { }
}
