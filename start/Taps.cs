// The engine's part for a player's taps: there is no screen here, so the console line `click NAME`
// presses the active button (or flips the toggle) whose object, or the container it sits in, is named
// NAME, as a tap on it would, or else presses and releases the pointer on the active object so named
// that takes pointer events (a skill's icon in battle), `press NAME` holds the pointer down there until
// `release NAME` (a long press: a skill's info); `tap NAME` touches the scene object named NAME
// (its OnMouseDown, and the touch library's simple tap); `type NAME TEXT` types TEXT into the active
// input field named so (and into the device's keyboard, if one is open) and ends the edit; `screen`
// lists the open views and what can be tapped and typed into.
using System.Collections.Generic;
using System.Linq;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using HedgehogTeam.EasyTouch;
using Opencoding.CommandHandlerSystem;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.Start
{
	public static class Taps
	{
		public static void Listen()
		{
			CommandHandlers.RegisterCommandHandlers(typeof(Taps));
		}

		[CommandHandler(Name = "click", Description = "Presses the active button (or the button in the container) with this name, or flips the toggle so named, or presses the pointer on the object so named.")]
		public static void Click(string pName)
		{
			Button lButton = Named(Object.FindObjectsOfType<Button>().Where(b => b.interactable), pName);
			Toggle lToggle = lButton != null ? null : Named(Object.FindObjectsOfType<Toggle>().Where(t => t.interactable), pName);
			MonoBehaviour lPointed = lButton != null || lToggle != null ? null : Named(Pointed(), pName);
			if (lButton == null && lToggle == null && lPointed == null)
			{
				Debug.Log("No active button named " + pName);
				return;
			}
			Debug.Log("Clicked " + pName);
			if (lButton != null)
			{
				lButton.onClick.Invoke();
			}
			else if (lToggle != null)
			{
				// A toggle of a group is switched on by a tap; a toggle of its own flips.
				lToggle.isOn = lToggle.group != null || !lToggle.isOn;
			}
			else
			{
				// The event system's short press on the object: down, up, then click.
				Point(lPointed, true);
				Point(lPointed, false);
				foreach (IPointerClickHandler lHandler in lPointed.GetComponents<IPointerClickHandler>()) lHandler.OnPointerClick(new PointerEventData(EventSystem.current));
			}
		}

		/// <summary>The active objects, other than buttons, toggles and input fields, that take pointer events: one component each.</summary>
		private static IEnumerable<MonoBehaviour> Pointed()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().Where(m => !(m is Selectable) && (m is IPointerDownHandler || m is IPointerUpHandler || m is IPointerClickHandler)).GroupBy(m => m.gameObject).Select(g => g.First());
		}

		[CommandHandler(Name = "press", Description = "Presses the pointer on the object with this name and holds it there (a long press) until release.")]
		public static void Press(string pName)
		{
			Hold(pName, true);
		}

		[CommandHandler(Name = "release", Description = "Releases the pointer held on the object with this name.")]
		public static void Release(string pName)
		{
			Hold(pName, false);
		}

		/// <summary>The event system's pointer down (held) or up on the object so named.</summary>
		private static void Hold(string pName, bool pDown)
		{
			MonoBehaviour lPointed = Named(Pointed(), pName);
			if (lPointed == null)
			{
				Debug.Log("No pointer target named " + pName);
				return;
			}
			Debug.Log((pDown ? "Pressed " : "Released ") + pName);
			Point(lPointed, pDown);
		}

		/// <summary>The event system's pointer down or up on the object.</summary>
		private static void Point(MonoBehaviour pPointed, bool pDown)
		{
			PointerEventData lData = new PointerEventData(EventSystem.current);
			if (pDown)
			{
				foreach (IPointerDownHandler lHandler in pPointed.GetComponents<IPointerDownHandler>()) lHandler.OnPointerDown(lData);
			}
			else
			{
				foreach (IPointerUpHandler lHandler in pPointed.GetComponents<IPointerUpHandler>()) lHandler.OnPointerUp(lData);
			}
		}

		[CommandHandler(Name = "tap", Description = "Touches the scene object with this name (a hero at Home, a world on the map).")]
		public static void Tap(string pName)
		{
			Component lTouched = Touchable().FirstOrDefault(c => c.gameObject.name == pName);
			if (lTouched == null)
			{
				Debug.Log("No scene object named " + pName);
				return;
			}
			Debug.Log("Tapped " + pName);
			lTouched.gameObject.SendMessage("OnMouseDown");
			EasyTouch.SimpleTap(lTouched.gameObject);
		}

		/// <summary>The scene objects that a touch picks: those with a collider, a 2D one while it is enabled (a locked world's is not).</summary>
		private static IEnumerable<Component> Touchable()
		{
			return Object.FindObjectsOfType<BoxCollider>().Cast<Component>().Concat(Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled));
		}

		[CommandHandler(Name = "type", Description = "Types the text into the active input field with this name and ends the edit.")]
		public static void Type(string pName, string pText)
		{
			TMP_InputField lField = Named(Object.FindObjectsOfType<TMP_InputField>().Where(f => f.interactable), pName);
			InputField lPlainField = lField != null ? null : Named(Object.FindObjectsOfType<InputField>().Where(f => f.interactable), pName);
			if (lField == null && lPlainField == null)
			{
				Debug.Log("No active input field named " + pName);
				return;
			}
			Debug.Log("Typed into " + pName);
			if (lField != null)
			{
				lField.text = pText;
				lField.onEndEdit.Invoke(lField.text);
			}
			else
			{
				lPlainField.text = pText;
				lPlainField.onEndEdit.Invoke(lPlainField.text);
			}
			// The device's keyboard, where a view opened one for the field, takes the typing too.
			TouchScreenKeyboard.Type(pText);
		}

		[CommandHandler(Name = "screen", Description = "Lists the open views, the active buttons, toggles, input fields and other pointer targets and the scene objects to tap, by the names that click, type and tap take.")]
		public static void Screen()
		{
			Debug.Log("Views: " + string.Join(", ", Object.FindObjectsOfType<AViewController>().Select(v => v.name)));
			Debug.Log("Buttons: " + List(Object.FindObjectsOfType<Button>().Where(b => b.interactable)));
			Debug.Log("Toggles: " + List(Object.FindObjectsOfType<Toggle>().Where(t => t.interactable).Cast<Component>()));
			Debug.Log("Input fields: " + List(Object.FindObjectsOfType<TMP_InputField>().Cast<Component>().Concat(Object.FindObjectsOfType<InputField>())));
			Debug.Log("Pointer targets: " + List(Pointed()));
			Debug.Log("Scene objects: " + List(Touchable()));
		}

		/// <summary>The names, each once, with their count where several share one (NAME#2 taps the second).</summary>
		private static string List(IEnumerable<Component> pControls)
		{
			return string.Join(", ", pControls.GroupBy(c => Name(c)).Select(g => g.Count() > 1 ? g.Key + " (" + g.Count() + ")" : g.Key));
		}

		/// <summary>The first of pControls whose object, or the container it sits in, is named pName; "NAME#2" the second.</summary>
		private static T Named<T>(IEnumerable<T> pControls, string pName) where T : Component
		{
			int lMark = pName.LastIndexOf('#');
			int lNumber;
			if (lMark < 0 || !int.TryParse(pName.Substring(lMark + 1), out lNumber))
			{
				lNumber = 1;
				lMark = pName.Length;
			}
			string lName = pName.Substring(0, lMark);
			return pControls.Where(c => c.gameObject.name == lName || (c.transform.parent != null && c.transform.parent.name == lName)).Skip(lNumber - 1).FirstOrDefault();
		}

		/// <summary>The object's name; a widget's copy is named for its class, so it goes by the container it sits in.</summary>
		private static string Name(Component pControl)
		{
			Transform lObject = pControl.transform;
			return lObject.GetComponent<UIWidgetPrefab>() != null && lObject.parent != null ? lObject.parent.name : lObject.name;
		}
	}
}
