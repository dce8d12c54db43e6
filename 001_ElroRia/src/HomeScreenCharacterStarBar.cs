/*
 * Shows a character's localized name, level and star count on the home screen.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.Controllers;

public class HomeScreenCharacterStarBar : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI nameTextField;
	[SerializeField] private List<Image>     stars;
	
	public void Init(ActorDataModel actor)
	{
		nameTextField.text = "<color=#E8C69CFF>" + Localize.Text(actor.NameTextID) + "</color> <color=#F0B000FF>" + actor.GetLevel(ELevelLikeThing.LEVEL) + "</color>";

		for (int i = 0; i < stars.Count; i++)
		{
			// With 5 images and actor.Stars at 3, the first three images show and the other two
			// hide; any stars beyond the list length go unshown.
			if (i < actor.Stars)
			{
				stars[i].gameObject.SetActive(true);
			}
			else
			{
				stars[i].gameObject.SetActive(false);
			}
		}
	}
}
