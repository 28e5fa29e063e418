// Stand-in for UnityEngine.UI: widgets that hold their state and fire their events; layout components are data only.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color _color = Color.white;
        public virtual Color color { get { return _color; } set { _color = value; } }
        public virtual Material material { get; set; }
        public virtual bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => (RectTransform)transform;
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float _fillAmount = 1;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
        public override void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = sprite.rect.size; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public override void SetNativeSize() { if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
    }

    public class Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool interactable { get; set; } = true;

        // A CanvasGroup above with interactable off disables the widget, as in Unity.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            // Every ancestor is checked here; in Unity, a CanvasGroup with ignoreParentGroups set
            // stops the walk, so groups above it no longer count.
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled && !g.interactable) return false;
            }
            return true;
        }

        /// <summary>
        /// These handlers are empty in this stub; in Unity, pressing a Selectable selects it in the
        /// EventSystem and updates its pressed state.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent _onClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return _onClick; } set { _onClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // The pointer button is ignored here; Unity's Button only reacts to the left button.
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group { get; set; }
        bool _isOn = true;

        // In an active group a toggle switched on switches the others off, and the last one on stays on unless the
        // group allows switching off.
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                var inGroup = group != null && group.IsActive() && IsActive();
                if (inGroup && !value && !group.allowSwitchOff && !group.Toggles().Any(t => t != this && t.isOn)) return;
                _isOn = value;
                if (inGroup && value)
                {
                    foreach (var other in group.Toggles().Where(t => t != this)) other.isOn = false;
                }
                onValueChanged.Invoke(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // As with Button, any pointer button toggles here, while Unity's Toggle ignores all
            // but the left one.
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;

        // The active toggles below the group that name it as their group.
        internal IEnumerable<Toggle> Toggles() => GetComponentsInChildren<Toggle>().Where(t => t.group == this && t.IsActive());
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        OnChangeEvent _onValueChanged = new OnChangeEvent();
        string _text = "";
        public OnChangeEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }

        public string text
        {
            get { return _text; }
            set { value ??= ""; if (_text == value) return; _text = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public class OptionData { public string text; public OptionData(string text) { this.text = text; } }
        DropdownEvent _onValueChanged = new DropdownEvent();
        List<OptionData> _options = new List<OptionData>();
        int _value;

        public DropdownEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }
        public List<OptionData> options { get { return _options; } set { _options = value; } }
        public void ClearOptions() { _options.Clear(); _value = 0; }
        public void AddOptions(List<string> options) => _options.AddRange(options.Select(o => new OptionData(o)));

        public int value
        {
            get { return _value; }
            set
            {
                if (value == _value || _options.Count == 0) return;
                _value = Mathf.Clamp(value, 0, _options.Count - 1);
                onValueChanged.Invoke(_value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        SliderEvent _onValueChanged = new SliderEvent();
        float _value;
        public SliderEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;

        public virtual float value
        {
            get { return _value; }
            set
            {
                var v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }

    public class ContentSizeFitter : UIBehaviour { }

    public abstract class LayoutGroup : UIBehaviour { }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    // Layout is not computed: rects come from the views' sizes.
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
