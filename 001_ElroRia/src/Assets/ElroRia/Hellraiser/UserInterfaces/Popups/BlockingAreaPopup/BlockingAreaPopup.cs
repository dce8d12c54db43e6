/*
 * Lays out a popup around a target area by sizing layout elements from a guide rect. Initialize
 * copies the target transform's world position and the given size onto the guide, runs one layout
 * pass, then subscribes to canvas size changes. Close removes that subscription before closing.
 * Each layout pass re-reads the target position and works in the guide's anchored coordinates.
 */
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.ElroRia.Hellraiser.UserInterfaces.Popups.BlockingAreaPopup
{
	public class BlockingAreaPopup : AViewController<BlockingAreaPopupVO>
	{
		[SerializeField]
		private RectTransform _guide;
		
		[SerializeField]
		private Image[] _images;
		
		[SerializeField]
		private LayoutElement[] _elementsToGetWidth;

		[SerializeField]
		private LayoutElement _elementToGetXPosition;

		[SerializeField]
		private LayoutElement _elementToGetYPosition;
		
		[SerializeField]
		private LayoutElement _elementsToGetSize;
		
		public BlockingAreaPopup()
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			
			_guide.position = Properties.Transform.position;
			_guide.sizeDelta = Properties.Size;

			OnCanvasSizeChanged();
			
			UiManager.OnCanvasSizeChanged += OnCanvasSizeChanged;
		}

		public override void Close()
		{
			UiManager.OnCanvasSizeChanged -= OnCanvasSizeChanged;
			
			base.Close();
		}

		private void OnCanvasSizeChanged()
		{
			_guide.position = Properties.Transform.position;
			
			SetValues(_guide.anchoredPosition, _guide.rect.size, Properties.Alpha);
		}
		
		private void SetValues(Vector2 pPosition, Vector2 pSize, float pAlpha = -1)
		{
			var canvasSize = UiManager.CanvasSize;

			for (int i = 0; i < _elementsToGetWidth.Length; i++)
			{
				var element = _elementsToGetWidth[i];
				element.minWidth = pSize.x;
			}
			
			// Places the area's left edge relative to the canvas's left edge, taking the anchored
			// x as measured from canvas center; e.g. canvas width 1080, x 100 and width 200 give
			// 540 + 100 - 100 = 540.
			_elementToGetXPosition.minWidth = canvasSize.x/2f + pPosition.x - pSize.x/2f;
			_elementToGetYPosition.minHeight = canvasSize.y/2f - pPosition.y - pSize.y/2f;
			
			_elementsToGetSize.minWidth = pSize.x;
			_elementsToGetSize.minHeight = pSize.y;
			
			// At the default -1, or at zero, the images keep their alpha; only positive values
			// recolor them, and their RGB is always kept.
			if (pAlpha > 0)
			{
				for (int i = 0; i < _images.Length; i++)
				{
					var image = _images[i];
					image.color = new Color(image.color.r, image.color.g, image.color.b, pAlpha);
				}
			}
		}
	}
}
