/*
 * Shows a row of star images. Slots below the current count get the active sprite, slots below the
 * maximum get the inactive sprite, and the rest are hidden.
 */
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
	public class StageStarsWidget : Widget
	{
		[SerializeField]
		Image[] starsSprites;

		[SerializeField]
		Sprite activeStarSprite;

		[SerializeField]
		Sprite inactiveStarSprite;

		private int _maxStars;
		private int _currentStars;

		public void ConfigStars(int currentShowingStars, int maxStars = 6) 
		{
			_maxStars = maxStars;
			_currentStars = currentShowingStars;

			SetStars();
		}

		private void SetStars()
		{
			// Example: ConfigStars(2, 3) on six slots gives two active stars, one inactive star
			// and three hidden slots; null slots are skipped.
			for (int i = 0; i < starsSprites.Length; i++)
			{
				if (starsSprites[i] != null)
				{
					if (i < _maxStars)
					{
						if (i < _currentStars)
						{
							starsSprites[i].gameObject.SetActive(true);
							starsSprites[i].sprite = activeStarSprite;
						}
						else
						{
							starsSprites[i].gameObject.SetActive(true);
							starsSprites[i].sprite = inactiveStarSprite;
						}
					}
					else
					{
						starsSprites[i].gameObject.SetActive(false);
					}
				}
			}
		}
	}

}
