// Stand-in for the game engine's UI graphics (UnityEngine.UI): Graphic, Image, RawImage and Text hold
// what code sets on them; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		private Material _material;

		/// <summary>As in the engine, a graphic without its own material uses a default one.</summary>
		public virtual Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public enum Type { Simple = 0, Filled = 3 }
		public enum FillMethod { Radial360 = 4 }
		public enum Origin360 { Top = 2 }

		public Sprite sprite { get; set; }
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
		public int fillOrigin { get; set; }
		public bool fillClockwise { get; set; } = true;
		public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
		private float _fillAmount = 1f;
		public bool preserveAspect { get; set; }

		/// <summary>Sizes the rect to the sprite's size.</summary>
		public void SetNativeSize()
		{
			if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class RawImage : Graphic { }

	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
	}
}
