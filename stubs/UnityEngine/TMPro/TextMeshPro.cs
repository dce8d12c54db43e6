// Stand-in for the text library's components (namespace TMPro): TMP_Text and its screen (UGUI) and
// world variants hold their text and settings, and TMP_InputField holds its text and raises its events
// when code sets it. Nothing is laid out or drawn, so no point on the screen is over a link.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { TopLeft = 257, Top = 258, Left = 513, Center = 514, Right = 516 }

	public struct VertexGradient
	{
		public Color topLeft, topRight, bottomLeft, bottomRight;
		public VertexGradient(Color pColor) { topLeft = topRight = bottomLeft = bottomRight = pColor; }
	}

	public struct TMP_LinkInfo
	{
		internal string Id;
		internal string Text;
		public string GetLinkID() { return Id; }
		public string GetLinkText() { return Text; }
	}

	public class TMP_TextInfo
	{
		public TMP_LinkInfo[] linkInfo;
	}

	public abstract class TMP_Text : MaskableGraphic
	{
		private static readonly Regex s_link = new Regex("<link=\"?([^\">]*)\"?>(.*?)</link>");
		private string _text = "";

		public virtual string text
		{
			get { return _text; }
			set { _text = value ?? ""; havePropertiesChanged = true; }
		}

		public void SetText(string pText) { text = pText; }

		public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
		public float fontSize { get; set; } = 36f;
		public float lineSpacing { get; set; }
		public VertexGradient colorGradient { get; set; } = new VertexGradient(Color.white);
		public bool havePropertiesChanged { get; set; }
		public Vector4 margin { get; set; }

		/// <summary>The links written in the text as &lt;link="id"&gt;...&lt;/link&gt;, in their order.</summary>
		public TMP_TextInfo textInfo
		{
			get
			{
				List<TMP_LinkInfo> lLinks = new List<TMP_LinkInfo>();
				foreach (Match lMatch in s_link.Matches(_text)) lLinks.Add(new TMP_LinkInfo { Id = lMatch.Groups[1].Value, Text = lMatch.Groups[2].Value });
				return new TMP_TextInfo { linkInfo = lLinks.ToArray() };
			}
		}
	}

	public class TextMeshProUGUI : TMP_Text { }

	public class TextMeshPro : TMP_Text { }

	public static class TMP_TextUtilities
	{
		/// <summary>Nothing is laid out on a screen here, so no link is under any point.</summary>
		public static int FindIntersectingLink(TMP_Text pText, Vector3 pPosition, Camera pCamera) { return -1; }
	}

	public class TMP_InputField : Selectable, IPointerClickHandler
	{
		public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
		public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }

		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }
		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		private string _text = "";

		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
		public int characterLimit { get; set; }
		public ContentType contentType { get; set; }
		public InputType inputType { get; set; }
		public Graphic placeholder { get; set; }
		public TMP_Text textComponent { get; set; }
		public bool isFocused { get; private set; }

		/// <summary>Cut to characterLimit; a change raises onValueChanged and shows in textComponent.</summary>
		public string text
		{
			get { return _text; }
			set
			{
				string lValue = value ?? "";
				if (characterLimit > 0 && lValue.Length > characterLimit) lValue = lValue.Substring(0, characterLimit);
				if (lValue == _text) return;
				_text = lValue;
				if (textComponent != null) textComponent.text = lValue;
				onValueChanged.Invoke(lValue);
			}
		}

		public void ActivateInputField() { isFocused = true; }
		public void ForceLabelUpdate() { if (textComponent != null) textComponent.text = _text; }

		/// <summary>Ends editing: onEndEdit gets the text.</summary>
		public void DeactivateInputField()
		{
			if (!isFocused) return;
			isFocused = false;
			onEndEdit.Invoke(_text);
		}

		public virtual void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) ActivateInputField(); }
	}
}
