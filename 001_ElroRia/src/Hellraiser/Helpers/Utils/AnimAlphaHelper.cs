/*
 * Component that requires an Image and declares private arrays of Image and TextMeshPro text
 * targets.
 */
using UnityEngine.UI;

namespace ElroRia.Hellraiser.Helpers.Utils
{
	[UnityEngine.RequireComponent(typeof(Image))]
	public class AnimAlphaHelper : UnityEngine.MonoBehaviour
	{
		private Image[] targetImgs;
		private TMPro.TextMeshProUGUI[] targetTexts;
	}
}
