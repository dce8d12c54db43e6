using UnityEngine;

namespace ElroRia.UserInterface.Widgets
{
	public static class RectTransformExtensions
	{
		/// <summary>
		/// The component's transform as a RectTransform; null when it is a plain Transform.
		/// </summary>
		public static RectTransform rectTransform(this Component pComponent)
		{
			return pComponent.transform as RectTransform;
		}
	}
}
