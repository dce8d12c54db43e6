// Stand-in for the game engine's UI layout (UnityEngine.UI): layout elements and groups, scroll rects
// and the canvas scaler hold their settings; nothing is laid out or drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class LayoutElement : UIBehaviour
	{
		public bool ignoreLayout { get; set; }
		public float minWidth { get; set; } = -1f;
		public float minHeight { get; set; } = -1f;
		public float preferredWidth { get; set; } = -1f;
		public float preferredHeight { get; set; } = -1f;
		public float flexibleWidth { get; set; } = -1f;
		public float flexibleHeight { get; set; } = -1f;
	}

	public abstract class LayoutGroup : UIBehaviour
	{
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
		public virtual void CalculateLayoutInputVertical() { }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		public bool childForceExpandWidth { get; set; } = true;
		public bool childForceExpandHeight { get; set; } = true;
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }
		public Constraint constraint { get; set; }
		public int constraintCount { get; set; } = 2;
	}

	public class ScrollRect : UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public float scrollSensitivity { get; set; } = 1f;
		public Vector2 velocity { get; set; }
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

		private Vector2 _normalizedPosition;

		/// <summary>Where the view stands, 0..1 on each axis; a change raises onValueChanged.</summary>
		public Vector2 normalizedPosition
		{
			get { return _normalizedPosition; }
			set
			{
				if (value == _normalizedPosition) return;
				_normalizedPosition = value;
				onValueChanged.Invoke(value);
			}
		}

		public float horizontalNormalizedPosition { get { return _normalizedPosition.x; } set { normalizedPosition = new Vector2(value, _normalizedPosition.y); } }
		public float verticalNormalizedPosition { get { return _normalizedPosition.y; } set { normalizedPosition = new Vector2(_normalizedPosition.x, value); } }
		public void StopMovement() { velocity = Vector2.zero; }
	}

	public class CanvasScaler : UIBehaviour
	{
		public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
		public float referencePixelsPerUnit { get; set; } = 100f;
	}
}
