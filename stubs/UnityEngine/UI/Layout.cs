// Stand-in for the game engine's UI layout (UnityEngine.UI): layout elements and groups, scroll rects
// and the canvas scaler hold their settings; nothing is laid out or drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class LayoutElement : UIBehaviour
	{
		public float minWidth { get; set; } = -1f;
		public float minHeight { get; set; } = -1f;
		public float preferredHeight { get; set; } = -1f;
	}

	public abstract class LayoutGroup : UIBehaviour
	{
		public virtual void SetLayoutVertical() { }
		public virtual void CalculateLayoutInputVertical() { }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		public bool childForceExpandWidth { get; set; } = true;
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
		/// <summary>The scrolled content, a part of the scroll view's prefab.</summary>
		[SerializeField]
		private RectTransform m_Content;
		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public float scrollSensitivity { get; set; } = 1f;
		public Vector2 velocity { get; set; }
	}

	public class CanvasScaler : UIBehaviour
	{
		public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
		public float referencePixelsPerUnit { get; set; } = 100f;
	}
}
