// Stand-in for the game engine's UI controls (UnityEngine.UI): Selectable, Button, Toggle, ToggleGroup,
// Slider, InputField and Dropdown hold their values and raise their events when code sets them.
// There is no pointer, so nothing is clicked but by code (onClick.Invoke()).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public Image image { get; set; }

		public virtual void Select()
		{
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, null);
		}

		/// <summary>No navigation is set up here, so there is no selectable below.</summary>
		public Selectable FindSelectableOnDown() { return null; }
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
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
			set
			{
				if (_isOn == value) return;
				_isOn = value;
				if (_group != null && value) _group.NotifyToggleOn(this);
				onValueChanged.Invoke(value);
			}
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
					if (_isOn) _group.NotifyToggleOn(this);
				}
			}
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		private readonly List<Toggle> _toggles = new List<Toggle>();

		internal void RegisterToggle(Toggle pToggle) { if (!_toggles.Contains(pToggle)) _toggles.Add(pToggle); }
		internal void UnregisterToggle(Toggle pToggle) { _toggles.Remove(pToggle); }

		/// <summary>Only one toggle of the group is on: the others switch off.</summary>
		internal void NotifyToggleOn(Toggle pToggle)
		{
			foreach (Toggle lOther in _toggles.Where(t => t != pToggle && t.isOn).ToList()) lOther.isOn = false;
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
		public float minValue { get { return _minValue; } set { _minValue = value; this.value = _value; } }
		public float maxValue { get { return _maxValue; } set { _maxValue = value; this.value = _value; } }

		/// <summary>Kept within minValue..maxValue (rounded when wholeNumbers); a change raises onValueChanged.</summary>
		public float value
		{
			get { return _value; }
			set
			{
				float lValue = Mathf.Clamp(value, Mathf.Min(_minValue, _maxValue), Mathf.Max(_minValue, _maxValue));
				if (wholeNumbers) lValue = Mathf.Round(lValue);
				if (lValue == _value) return;
				_value = lValue;
				onValueChanged.Invoke(lValue);
			}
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

		/// <summary>A change raises onValueChanged.</summary>
		public string text
		{
			get { return _text; }
			set
			{
				string lValue = value ?? "";
				if (lValue == _text) return;
				_text = lValue;
				onValueChanged.Invoke(lValue);
			}
		}

		/// <summary>There is no keyboard to type into: a click changes nothing.</summary>
		public virtual void OnPointerClick(PointerEventData eventData) { }
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData(string pText) { text = pText; }
			public string text { get; set; }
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

		/// <summary>Nothing is drawn, so there is no caption to bring up to date.</summary>
		public void RefreshShownValue() { }
	}
}
