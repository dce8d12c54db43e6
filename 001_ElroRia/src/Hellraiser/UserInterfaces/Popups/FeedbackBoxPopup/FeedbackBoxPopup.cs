/*
 * Lets the player type feedback and sends it to the server with the client version appended, then
 * shows a confirmation or an error popup depending on which account callback answers. The layout
 * flag chooses between a plain feedback box and the one opened from the rating flow. In the
 * rating-flow layout the cancel button gets a different label, and closing or sending is reported
 * to the rating manager. isFeedbackSuccess stops a close after a successful send from also being
 * tracked as "closed".
 */
using System;
using System.Text;
using Core.Localization;
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FeedbackBox;
using ElroRia.Hellraiser.FeedbackBox.Commands;
using ElroRia.Hellraiser.FeedbackBox.Model;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Rating;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.FeedbackBoxPopup
{
	public class FeedbackBoxPopup : AViewController<FeedbackBoxPopupVO>
	{
		[SerializeField]
		private TMP_InputField inputField;

		[Inject] public LocaModel LocaModel { get; set; }
		[Inject] public VersionsModel VersionsModel { get; set; }
		[Inject] public AccountCallbacks AccountCallbacks { get; set; }
		[Inject] public FeedbackBoxManager FeedbackBoxManager { get; set; }
		[Inject] public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		private UIButton submitButton;
		private UIButton cancelButton;
		private bool isFeedbackSuccess = false;

		public override void Initialize()
		{
			submitButton = GetButtonByContainerName("SubmitButton");
			submitButton.text = Localize.Text("feedbackBoxPopup_button_submit");
			submitButton.onClick.AddListener(OnSubmitButtonClick);

			cancelButton = GetButtonByContainerName("CancelButton");
			cancelButton.text = Localize.Text("basic_dialog_cancel");
			// Cancel goes through Close, so in the rating layout a dismissal without sending is
			// tracked.
			cancelButton.onClick.AddListener(Close);

			if(Properties.IsOneButtonLayout)
			{
				submitButton.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				submitButton.transform.parent.gameObject.SetActive(true);
				cancelButton.text = Localize.Text("rating_feedback_negative");
				cancelButton.transform.parent.gameObject.SetActive(true);
			}
		}

		public override void Close()
		{
			// Only the rating-flow layout reports here, and only when no send succeeded, because a
			// success was already tracked as "sent".
			if(!Properties.IsOneButtonLayout && !isFeedbackSuccess)
			{
				Things.Get<RatingManager>().Tracking(ERatingDialog.FeedbackDialog, "closed");
			}

			base.Close();
		}

		private void OnSubmitButtonClick()
		{
			// Empty input sends nothing and adds no listeners.
			if(inputField.text.Length > 0)
			{
				// For example, the input "Great game" becomes "Great game", two newlines, then the
				// options-dialog version string.
				StringBuilder sb = new StringBuilder(inputField.text);
				sb.Append(System.Environment.NewLine);
				sb.Append(System.Environment.NewLine);
				sb.Append(VersionsModel.GetOptionsDialogVersion());

				// Listeners are added for each send, and both handlers remove both of them, so
				// each reply clears the subscription.
				AccountCallbacks.OnFeedbackSuccessSent.AddListener(OnFeedbackSuccessSent);
				AccountCallbacks.OnFeedbackFailSent.AddListener(OnFeedbackFailSent);

				SendProtoNetMessageSignal.Dispatch( FeedbackServerCommand.CreateRequest( sb.ToString(), LocaModel.CurrentLanguage, 1) );
			}
		}

		private void OnFeedbackSuccessSent(int blockFeedbackDuration)
		{
			AccountCallbacks.OnFeedbackSuccessSent.RemoveListener(OnFeedbackSuccessSent);
			AccountCallbacks.OnFeedbackFailSent.RemoveListener(OnFeedbackFailSent);

			// The duration returned by the server is stored on FeedbackBoxManager.
			FeedbackBoxManager.RemainFeedbackBlockTime = blockFeedbackDuration;

			isFeedbackSuccess = true;

			// The confirmation popup's action does nothing, and this handler does not close the
			// feedback popup.
			var successVo = new GenericPopupVO(Localize.Text("feedbackBoxConfirmPopup_title"), Localize.Text("feedbackBoxConfirmPopup_description"), delegate { }, null);
			UiManager.Show(UiElementNames.GENERIC_POPUP, successVo);

            if (!Properties.IsOneButtonLayout)
			{
				Things.Get<RatingManager>().Tracking(ERatingDialog.FeedbackDialog, "sent");
            }	
        }

		private void OnFeedbackFailSent(ErrorCodes error)
		{
			AccountCallbacks.OnFeedbackFailSent.RemoveListener(OnFeedbackFailSent);
			AccountCallbacks.OnFeedbackSuccessSent.RemoveListener(OnFeedbackSuccessSent);

			var errorPopupVo = new ErrorPopupVO(error, null);
			UiManager.Show(UiElementNames.ERROR_POPUP, errorPopupVo);
		}
	}


	public class FeedbackBoxPopupVO : IViewPropertiesVO
	{
		/// <summary>
		/// Defaults to the one-button layout; RatingPopup passes false when it opens this box from
		/// the rating flow.
		/// </summary>
		public FeedbackBoxPopupVO(bool pIsOneButtonLayout = true)
		{
			IsOneButtonLayout = pIsOneButtonLayout;
		}
		public bool IsOneButtonLayout { get; private set; }
	}
}
