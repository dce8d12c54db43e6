/*
 * Runs a two-step rating prompt, an intro question followed by a store-rating question, with a
 * character image sliding in on open. Yes on the intro slides the character out and, once that
 * finishes, closes this popup and reopens it in rating mode with the same trigger. No on the intro
 * saves a not-until-update prompt state and opens the feedback box in its rating layout. In rating
 * mode, yes opens the store and no tracks "maybe later" and schedules a later prompt.
 */
using Core.Localization;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Popups.FeedbackBoxPopup;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.Rating;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.RatingPopup
{
	public class RatingPopup : AViewController<RatingPopupVO>
	{
		[SerializeField]
		private TextMeshProUGUI titleTxt;

		[SerializeField]
		private Image characterImage;

		UIButton okButton;
		UIButton cancelButton;

		private float characterDisplayPosition;
		private float characterOutOfScreenPosition = -1000;

		public override void Initialize()
		{
			okButton = GetButtonByContainerName("BtnYesContainer");
			cancelButton = GetButtonByContainerName("BtnNoContainer");

			if(Properties.IsIntroPopup)
			{
				InitIntroPopup();
			}
			else
			{
				InitRatingPopup();
			}

			MoveInCharacter();
		}

		private void InitIntroPopup()
		{
			titleTxt.text = Localize.Text("rating_intro");

			okButton.text = Localize.Text("rating_intro_positive");
			okButton.onClick.AddListener(OnShowRating);

			cancelButton.text = Localize.Text("rating_intro_negative");
			cancelButton.onClick.AddListener(OnNegativeIntro);
		}

		private void InitRatingPopup()
		{
			titleTxt.text = Localize.Text("rating_store_android");

			okButton.text = Localize.Text("rating_store_positive");
			okButton.onClick.AddListener(OnRating);

			cancelButton.text = Localize.Text("rating_store_negative");
			cancelButton.onClick.AddListener(OnNotNow);
		}

		private void MoveInCharacter()
		{
			// Only x changes: the image jumps to -1000, keeping its y, then tweens over 0.5
			// seconds to characterDisplayPosition.
			Vector2 imagePos = characterImage.rectTransform.anchoredPosition;
			imagePos.x = characterOutOfScreenPosition;
			characterImage.rectTransform.anchoredPosition = imagePos;

			characterImage.rectTransform.DOAnchorPosX(characterDisplayPosition, 0.5f);
		}

		private void OnShowRating()
		{
			// Switching to rating mode waits for the 0.5-second slide-out; if the popup closes
			// first, DOKill in Close stops the tween and this callback does not run.
			characterImage.rectTransform.DOAnchorPosX(characterOutOfScreenPosition, 0.5f).OnComplete(ShowRatingPopup);
			
			
		}

		private void OnNegativeIntro()
		{
			Close();

			Things.Get<RatingManager>().SavePrompt(RatingManager.NOT_PROMPT_UNTIL_UPDATE);

			UiManager.Show(UiElementNames.FEEDBACK_BOX_POPUP, new FeedbackBoxPopupVO(false));
		}

		private void ShowRatingPopup()
		{
			Close();
			// false selects rating mode, and the trigger is passed through unchanged.
			UiManager.Show(UiElementNames.RATING_POPUP, new RatingPopupVO(false, Properties.RatingTrigger));
		}

		private void OnRating()
		{
			Things.Get<RatingManager>().OpenStore();
			Close();
		}

		private void OnNotNow()
		{
			Things.Get<RatingManager>().Tracking(ERatingDialog.RatingStoreDialog, "maybe later");
			
			Things.Get<RatingManager>().TriggerLater();
			Close();
		}

		public override void Close()
		{
			// Both modes share the two buttons, so RemoveAllListeners clears whichever pair of
			// handlers the chosen mode added.
			okButton.onClick.RemoveAllListeners();	
			cancelButton.onClick.RemoveAllListeners();
			characterImage.rectTransform.DOKill();
			base.Close();
		}
	}

	/// <summary>
	/// IsIntroPopup chooses between the intro and store-rating texts and handlers; RatingTrigger is
	/// carried from the intro step to the rating step.
	/// </summary>
	public class RatingPopupVO : IViewPropertiesVO
	{
		public bool IsIntroPopup { get; private set; }
		public RatingTrigger RatingTrigger { get; private set; }

		public RatingPopupVO(bool pIsIntroPopup, RatingTrigger ratingTrigger)
		{
			IsIntroPopup = pIsIntroPopup;
			RatingTrigger = ratingTrigger;
		}
	}
}
