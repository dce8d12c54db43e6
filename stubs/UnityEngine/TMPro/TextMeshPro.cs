// Stand-in for the text library's components (namespace TMPro): TMP_Text and its screen (UGUI) and
// world variants hold their text and settings, and TMP_InputField holds its text and raises
// onValueChanged when code sets it. Nothing is laid out or drawn, so no point on the screen is over a link.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { Left = 513, Center = 514 }

	public struct VertexGradient { }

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

	public abstract class TMP_Text : Graphic
	{
		private static readonly Regex s_link = new Regex("<link=\"?([^\">]*)\"?>(.*?)</link>");
		private string _text = "";

		public virtual string text
		{
			get { return _text; }
			set { _text = value ?? ""; havePropertiesChanged = true; }
		}

		public void SetText(string pText) { text = pText; }

		public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.Left;
		public float lineSpacing { get; set; }
		public VertexGradient colorGradient { get; set; }
		public bool havePropertiesChanged { get; set; }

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

	public class TMP_InputField : Selectable
	{
		public enum ContentType { Standard = 0, EmailAddress = 6 }
		public enum InputType { Standard = 0, Password = 2 }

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
		/// <summary>The input field's placeholder text, a part of its prefab.</summary>
		[SerializeField]
		private TextMeshProUGUI m_Placeholder;
		public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = (TextMeshProUGUI)value; } }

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

		/// <summary>Nothing is drawn, so there is no label to bring up to date.</summary>
		public void ForceLabelUpdate() { }
	}
}
