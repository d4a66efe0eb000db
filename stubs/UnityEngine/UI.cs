// Stands in for the Unity engine's UI (UnityEngine.UI), its events (UnityEngine.Events) and event system
// (UnityEngine.EventSystems): components that keep their values; buttons and input fields raise their events.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        [NonSerialized] List<UnityAction> _calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { _calls.Add(call); }
        public void RemoveListener(UnityAction call) { _calls.Remove(call); }
        public void RemoveAllListeners() { _calls.Clear(); }
        public void Invoke() { foreach (var c in _calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        [NonSerialized] List<UnityAction<T0>> _calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { _calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { _calls.Remove(call); }
        public void RemoveAllListeners() { _calls.Clear(); }
        public void Invoke(T0 arg0) { foreach (var c in _calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        void OnEnable() { if (current == null) current = this; }
    }
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }
}

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>
        /// Graphic.color is set at once here, and the duration and both flags are ignored; Unity
        /// instead fades the CanvasRenderer's colour over the duration and leaves Graphic.color
        /// unchanged.
        /// </summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Selected, Disabled }
        bool _interactable = true;
        public Transition transition = Transition.ColorTint;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public SpriteState spriteState;
        public Graphic targetGraphic;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }

        public bool interactable
        {
            get { return _interactable; }
            set
            {
                if (_interactable == value) return;
                _interactable = value;
                DoStateTransition(value ? SelectionState.Normal : SelectionState.Disabled, false);
            }
        }
        // As Unity: interactable, and allowed by every CanvasGroup above it.
        public virtual bool IsInteractable()
        {
            if (!_interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                var g = t.gameObject.GetComponentRaw(typeof(CanvasGroup)) as CanvasGroup;
                if (g != null && g.enabled) { if (!g.interactable) return false; if (g.ignoreParentGroups) break; }
            }
            return true;
        }
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            // Only the Normal and Disabled states pick a tint here, set at once and without
            // colorMultiplier; Unity fades over fadeDuration, has tints for highlight, press and
            // selection, and swaps sprites or triggers animations under the other transitions.
            if (transition == Transition.ColorTint && targetGraphic != null)
                targetGraphic.CrossFadeColor(state == SelectionState.Disabled ? colors.disabledColor : colors.normalColor, 0, true, true);
        }
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f),
                    disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1f, fadeDuration = 0.1f
                };
            }
        }
    }
    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, disabledSprite;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        // A click: onClick runs when the button is active and interactable.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored, so a click with any mouse button counts, unlike Unity, where
            // only the left button invokes onClick.
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        string _text = "";
        public int characterLimit;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        Text _textComponent;
        Graphic _placeholder;
        /// <summary>
        /// Always false here, while in Unity it is true for as long as the field is being edited.
        /// </summary>
        public bool isFocused { get { return false; } }
        // In a prefab placeholder these are the field's "Text" and "Placeholder" children, as Unity's default field has.
        public Text textComponent
        {
            get { return _textComponent == null && gameObject.placeholder ? _textComponent = transform.Find("Text").GetComponent<Text>() : _textComponent; }
            set { _textComponent = value; }
        }
        public Graphic placeholder
        {
            get { return _placeholder == null && gameObject.placeholder ? _placeholder = transform.Find("Placeholder").GetComponent<Text>() : _placeholder; }
            set { _placeholder = value; }
        }
        public string text
        {
            get { return _text; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == _text) return;
                _text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public bool horizontal = true, vertical = true;
        /// <summary>
        /// A plain stored number here, whereas in Unity reading it is computed from the content's
        /// position and setting it moves the content.
        /// </summary>
        public float horizontalNormalizedPosition;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
    }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public enum Axis { Horizontal, Vertical }
        public Constraint constraint;
        public int constraintCount = 2;
        public Axis startAxis;
        public Vector2 cellSize = new Vector2(100, 100), spacing;
    }
    // Nothing here lays children out, so a rebuild has nothing to do.
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color color;
    }
    public class VertexHelper
    {
        List<UIVertex> _verts = new List<UIVertex>();
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(_verts); }
        public void Clear() { _verts.Clear(); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { _verts.AddRange(verts); }
    }
    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
