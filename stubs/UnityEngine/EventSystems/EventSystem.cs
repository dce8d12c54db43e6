// Stand-in for the game engine's event system (UnityEngine.EventSystems): the current selection, event
// data, pointer handler interfaces and EventTrigger. There is no pointer here: handlers run only
// when code calls them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
	}

	public class EventSystem : UIBehaviour
	{
		private static readonly List<EventSystem> s_systems = new List<EventSystem>();

		/// <summary>The first enabled event system.</summary>
		public static EventSystem current { get { return s_systems.Count > 0 ? s_systems[0] : null; } }

		public GameObject currentSelectedGameObject { get; private set; }

		/// <summary>
		/// Only stores the selection and ignores pEventData, while the engine's version also sends
		/// deselect and select events to the old and new objects.
		/// </summary>
		public void SetSelectedGameObject(GameObject pSelected, BaseEventData pEventData) { currentSelectedGameObject = pSelected; }

		protected virtual void OnEnable() { s_systems.Add(this); }
		protected virtual void OnDisable() { s_systems.Remove(this); }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem pEventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem pEventSystem) : base(pEventSystem) { }
	}

	public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4 }

	/// <summary>Calls the callbacks of its entries for the pointer events it receives.</summary>
	public class EventTrigger : MonoBehaviour, IPointerClickHandler
	{
		[Serializable]
		public class TriggerEvent : UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		private List<Entry> _triggers = new List<Entry>();

		public List<Entry> triggers { get { return _triggers; } set { _triggers = value; } }

		private void Execute(EventTriggerType pId, BaseEventData pEventData)
		{
			foreach (Entry lEntry in _triggers.ToArray())
			{
				if (lEntry.eventID == pId) lEntry.callback.Invoke(pEventData);
			}
		}

		/// <summary>
		/// Only clicks reach the entries, while the engine's EventTrigger also passes on enter,
		/// exit, down, up and other events.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
	}
}
