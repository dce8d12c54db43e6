/*
 * Holds a question text and yes/no buttons that can switch between the rating-intro texts and the
 * store-rating texts. Initialize must run first, because it fetches the buttons that SetText
 * writes to. ShowIntro and ShowRating then set the texts and, when given at least one callback,
 * replace both stored callbacks. A press invokes the stored callback, or nothing if it is null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Popups.FeedbackBoxPopup;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.RatingPopup
{
    public class AppRatingWidget : Widget
    {
        [SerializeField]
        private TextMeshProUGUI txtQuestion;

		private UIButton okButton;
		private UIButton cancelButton;

		private Action OnOkCallback;
		private Action OnCancelCallback;

		public void Initialize()
		{
			okButton = GetButtonByContainerName("BtnYesContainer");
			okButton.onClick.AddListener(OnOkButton);

			cancelButton = GetButtonByContainerName("BtnNoContainer");
			cancelButton.onClick.AddListener(OnCancelButton);
		}

		public void ShowIntro(Action okCallback = null, Action cancelCallback = null)
		{
			SetText("rating_intro", "rating_intro_positive", "rating_intro_negative");

			// Passing one callback with null for the other clears the other; passing two nulls
			// keeps the callbacks set earlier.
			if(okCallback != null || cancelCallback != null)
			{
				ChangeListeners(okCallback, cancelCallback);
			}
		}

		public void ShowRating(Action okCallback = null, Action cancelCallback = null)
		{
			SetText("rating_store_android", "rating_store_positive", "rating_store_negative");

			if(okCallback != null || cancelCallback != null)
			{
				ChangeListeners(okCallback, cancelCallback);
			}
		}

		private void SetText(string questionID, string positiveID, string negativeID)
		{
			txtQuestion.text = global::Core.Localization.Localize.Text(questionID);
			okButton.text = global::Core.Localization.Localize.Text(positiveID);
			cancelButton.text = global::Core.Localization.Localize.Text(negativeID);
		}

		private void ChangeListeners(Action okCallback, Action cancelCallback)
		{
			OnOkCallback = okCallback;
			OnCancelCallback = cancelCallback;
		}

		private void OnOkButton()
		{
			if(OnOkCallback != null)
			{
				OnOkCallback.Invoke();
			}
		}

		private void OnCancelButton()
		{
			if(OnCancelCallback != null)
			{
				OnCancelCallback.Invoke();
			}
		}

		/// <summary>
		/// Drops the callbacks so that this widget no longer holds on to them after it is
		/// destroyed.
		/// </summary>
		private void OnDestroy()
		{
			OnOkCallback = null;
			OnCancelCallback = null;
		}
    }
}
