// Stand-in for the game engine's UI controls (UnityEngine.UI): Selectable, Button, Toggle, ToggleGroup,
// Slider, InputField and Dropdown hold their values and raise their events when code sets them or
// clicks them. There is no pointer: a click is a call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

		public bool interactable { get; set; } = true;
		public Transition transition { get; set; } = Transition.ColorTint;
		public Graphic targetGraphic { get; set; }
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public Selectable selectOnDown { get; set; }

		public virtual void Select()
		{
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, null);
		}

		public Selectable FindSelectableOnDown() { return selectOnDown; }

		/// <summary>Whether a click reaches this control.</summary>
		public bool IsInteractable() { return interactable && isActiveAndEnabled; }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsInteractable()) onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		private bool _isOn;
		private ToggleGroup _group;

		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

		/// <summary>Setting a new value raises onValueChanged and switches the other toggles of the group off.</summary>
		public bool isOn
		{
			get { return _isOn; }
			set { Set(value, true); }
		}

		public void SetIsOnWithoutNotify(bool pValue) { Set(pValue, false); }

		private void Set(bool pValue, bool pNotify)
		{
			if (_isOn == pValue) return;
			_isOn = pValue;
			if (_group != null && pValue) _group.NotifyToggleOn(this, pNotify);
			if (pNotify) onValueChanged.Invoke(pValue);
		}

		public ToggleGroup group
		{
			get { return _group; }
			set
			{
				if (_group != null) _group.UnregisterToggle(this);
				_group = value;
				if (_group != null)
				{
					_group.RegisterToggle(this);
					if (_isOn) _group.NotifyToggleOn(this, true);
				}
			}
		}

		/// <summary>A click switches the toggle, except that a toggle of a group that must keep one on stays on.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsInteractable()) return;
			if (_isOn && _group != null && !_group.allowSwitchOff) return;
			isOn = !_isOn;
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		private readonly List<Toggle> _toggles = new List<Toggle>();

		public bool allowSwitchOff { get; set; }

		internal void RegisterToggle(Toggle pToggle) { if (!_toggles.Contains(pToggle)) _toggles.Add(pToggle); }
		internal void UnregisterToggle(Toggle pToggle) { _toggles.Remove(pToggle); }

		internal void NotifyToggleOn(Toggle pToggle, bool pNotify)
		{
			foreach (Toggle lOther in _toggles.Where(t => t != pToggle && t.isOn).ToList())
			{
				if (pNotify) lOther.isOn = false; else lOther.SetIsOnWithoutNotify(false);
			}
		}

		public IEnumerable<Toggle> ActiveToggles() { return _toggles.Where(t => t.isOn).ToList(); }
		public bool AnyTogglesOn() { return _toggles.Any(t => t.isOn); }
		public void SetAllTogglesOff() { foreach (Toggle lToggle in _toggles.ToList()) lToggle.isOn = false; }
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		private float _value;
		private float _minValue;
		private float _maxValue = 1f;

		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		public bool wholeNumbers { get; set; }
		public float minValue { get { return _minValue; } set { _minValue = value; Set(_value, true); } }
		public float maxValue { get { return _maxValue; } set { _maxValue = value; Set(_value, true); } }

		/// <summary>Kept within minValue..maxValue (rounded when wholeNumbers); a change raises onValueChanged.</summary>
		public float value
		{
			get { return _value; }
			set { Set(value, true); }
		}

		public float normalizedValue
		{
			get { return Mathf.Approximately(_minValue, _maxValue) ? 0f : Mathf.InverseLerp(_minValue, _maxValue, _value); }
			set { this.value = Mathf.Lerp(_minValue, _maxValue, value); }
		}

		public void SetValueWithoutNotify(float pValue) { Set(pValue, false); }

		private void Set(float pValue, bool pNotify)
		{
			float lValue = Mathf.Clamp(pValue, Mathf.Min(_minValue, _maxValue), Mathf.Max(_minValue, _maxValue));
			if (wholeNumbers) lValue = Mathf.Round(lValue);
			if (lValue == _value) return;
			_value = lValue;
			if (pNotify) onValueChanged.Invoke(lValue);
		}
	}

	public class InputField : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }
		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		private string _text = "";

		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
		public int characterLimit { get; set; }
		public Graphic placeholder { get; set; }
		public bool isFocused { get; private set; }

		/// <summary>Cut to characterLimit; a change raises onValueChanged.</summary>
		public string text
		{
			get { return _text; }
			set
			{
				string lValue = value ?? "";
				if (characterLimit > 0 && lValue.Length > characterLimit) lValue = lValue.Substring(0, characterLimit);
				if (lValue == _text) return;
				_text = lValue;
				onValueChanged.Invoke(lValue);
			}
		}

		public void ActivateInputField() { isFocused = true; }

		/// <summary>Ends editing: onEndEdit gets the text.</summary>
		public void DeactivateInputField()
		{
			if (!isFocused) return;
			isFocused = false;
			onEndEdit.Invoke(_text);
		}

		public virtual void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) ActivateInputField(); }
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData() { }
			public OptionData(string pText) { text = pText; }
			public string text { get; set; }
			public Sprite image { get; set; }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int> { }

		private int _value;

		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

		/// <summary>An index into options; a change raises onValueChanged.</summary>
		public int value
		{
			get { return _value; }
			set
			{
				int lValue = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
				if (lValue == _value) return;
				_value = lValue;
				onValueChanged.Invoke(lValue);
			}
		}

		public void AddOptions(List<OptionData> pOptions) { options.AddRange(pOptions); }
		public void AddOptions(List<string> pOptions) { options.AddRange(pOptions.Select(o => new OptionData(o))); }
		public void ClearOptions() { options.Clear(); _value = 0; }
		public void RefreshShownValue() { }
	}
}
