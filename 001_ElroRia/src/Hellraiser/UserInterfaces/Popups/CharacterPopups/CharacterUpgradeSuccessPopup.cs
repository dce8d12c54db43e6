/*
 * Shows the result of a character upgrade: the level change from the old actor to the new one, the
 * rank name, any tyranny reward, and a points widget that auto-assigns the unspent points. Every
 * change in the widget re-enables or disables the confirm button and updates its price. A click on
 * confirm starts the cost button's purchase flow, and OnSaveConfirmed is the callback handed to
 * that button; it subscribes to the server success and failure callbacks and sends the assignment
 * request. Success updates the widget and closes the popup, failure shows an error popup and
 * leaves this one open, and save-for-later only closes.
 */
using System.Collections;
using Core.Localization;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI.Extensions;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups
{
	public class CharacterUpgradeSuccessPopup : AViewController<CharacterUpgradeSuccessPopupVO>
	{
		[SerializeField]
		private TextMeshProUGUI TitleText;
		[SerializeField]
		private TextMeshProUGUI RankText;
		[SerializeField]
		private TextMeshProUGUI CharacterRankNameText;
		[SerializeField]
		private TextMeshProUGUI DescriptionTxt;
		[SerializeField]
		private Color RemainingTextColor;
		[SerializeField]
		private Color NonRemainingTextColor;

		private CharacterIconWidget CharacterIconWidget;
		private UIButton saveForLateButton;
		private UICostButton confirmButton;
		private CharacterAssignPointsWidget _characterAssignPointsWidget;

		[Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		public override void Initialize()
		{
			TitleText.text = Localize.Text("character_upgrade_success_title");

			CharacterIconWidget = GetWidgetInstance<CharacterIconWidget>();
			CharacterIconWidget.Init(Properties.NewActor);

			saveForLateButton = GetButtonByContainerName("SaveForLaterBtnContainer");
			saveForLateButton.text = Localize.Text("character_upgrade_success_save_later_btn");
			saveForLateButton.onClick.AddListener(OnSaveForLaterClicked);

			confirmButton = GetButtonByContainerName("ConfirmBtnContainer") as UICostButton;
			// The button starts at a zero cost, and UpdateButtonStates replaces it with the
			// widget's reassign cost once points are assigned. The click listener below only
			// starts the purchase flow, while OnSaveConfirmed, passed here, does the sending.
			confirmButton.Initialize(new CostVO(0), OnSaveConfirmed, this.rectTransform(), 24, Localize.Text("character_upgrade_success_confirm_btn") + "\n");
			confirmButton.onClick.AddListener(OnSaveClicked);

			// For example, an old upgrade level of 3 and a new one of 4 render as "3 > 4".
			RankText.text = Properties.OldActor.GetLevel(ELevelLikeThing.UPGRADE) + " > " + Properties.NewActor.GetLevel(ELevelLikeThing.UPGRADE);
			// A rank tier of 0 or below has no rank name, so the label is cleared instead.
			if (Properties.NewActor.RankTierID > 0)
			{
				CharacterRankNameText.text = Localize.Text(Properties.NewActor.RankTextID);
			}
			else
			{
				CharacterRankNameText.text = string.Empty;
			}

			DescriptionTxt.text = string.Empty;

			_characterAssignPointsWidget = GetWidgetInstance<CharacterAssignPointsWidget>();
			// OnSpentPointChanged is the widget's change hook, and each change refreshes the
			// widget and the confirm button.
			_characterAssignPointsWidget.Init(SendProtoNetMessageSignal, Properties.NewActor, OnSpentPointChanged);

			// The gained text counts the unspent points as they stand before AutoAssignPoints
			// runs, and RefreshData does not rebuild it.
			UpdateGainedText();
			_characterAssignPointsWidget.AutoAssignPoints();
			// Runs after auto-assignment so the confirm state and cost match the assigned points.
			UpdateButtonStates();

            // The reward widget's parent container is switched on only when some tyranny was
            // earned; at 0 or below it is left untouched.
            if (Properties.TyranyEarned > 0)
            {
                var widget = GetWidgetInstance<ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog.TyranyRewardWidget>();
                widget.transform.parent.gameObject.SetActive(true);
                widget.Initialize(Properties.TyranyEarned);
            }

        }

		private void OnSpentPointChanged()
		{
			RefreshData();
		}

		private void RefreshData()
		{
			_characterAssignPointsWidget.RefreshData();

			UpdateButtonStates();
		}

		/// <summary>
		/// The server callbacks are removed here as well, so a reply that arrives after the popup
		/// has closed does not reach it.
		/// </summary>
		public override void Close()
		{
			saveForLateButton.onClick.RemoveListener(OnSaveForLaterClicked);
			confirmButton.onClick.RemoveListener(OnSaveClicked);

			CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.RemoveListener(OnHeroUpgradePointsSuccess);
			CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.RemoveListener(OnHeroUpgradePointsFailure);

			base.Close();
		}

		private void OnSaveForLaterClicked()
		{
			Close();
		}

		/// <summary>
		/// Listeners are added just before the request goes out, so only a confirmed save reacts to
		/// the server's reply.
		/// </summary>
		private void OnSaveConfirmed(Currency hcCost)
		{
			CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.AddListener(OnHeroUpgradePointsSuccess);
			CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.AddListener(OnHeroUpgradePointsFailure);

			_characterAssignPointsWidget.SendServerRequest();
		}

		private void OnSaveClicked()
		{
			confirmButton.TriggerPurchaseFlow();
		}

		/// <summary>
		/// Both listeners come off first so this reply is handled only once. The widget then takes
		/// the updated stats and is marked unchanged, and the refresh applies that to the button
		/// before the popup closes.
		/// </summary>
		private void OnHeroUpgradePointsSuccess(ActorDataModel actor)
		{
			CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.RemoveListener(OnHeroUpgradePointsSuccess);
			CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.RemoveListener(OnHeroUpgradePointsFailure);

			_characterAssignPointsWidget.UpdateActorStats();
			_characterAssignPointsWidget.SetUnchanged();

			RefreshData();
			Close();
		}

		/// <summary>
		/// Unsubscribes the same way as on success, but the popup stays open so the player can
		/// confirm again or save for later.
		/// </summary>
		private void OnHeroUpgradePointsFailure(int error)
		{
			CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.RemoveListener(OnHeroUpgradePointsSuccess);
			CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.RemoveListener(OnHeroUpgradePointsFailure);

			var errorPopupVo = new ErrorPopupVO(error, null);
			UiManager.Show(UiElementNames.ERROR_POPUP, errorPopupVo);
		}

		private void UpdateGainedText()
		{
			// For example, with 3 unspent points the number becomes <color=…>3</color> in
			// RemainingTextColor; with 0 it uses NonRemainingTextColor.
			string skillPointColorString = _characterAssignPointsWidget.UnspentPoints > 0 ? HexRGB.ColorToHex(RemainingTextColor) : HexRGB.ColorToHex(NonRemainingTextColor);
			string unspentPointValueText = "<color=" + skillPointColorString + ">" + _characterAssignPointsWidget.UnspentPoints + "</color>";
			// The {X} placeholder in the localized string is replaced by the coloured count.
			var text = new Hashtable
			{
				{
					"{X}",
					unspentPointValueText
				}
			};
			DescriptionTxt.text = Localize.Text("character_assign_points_gained", text);
		}

		private void UpdateButtonStates()
		{
			// Confirm is clickable only when the assignment differs from the saved one. The cost
			// is in black gems (the first hard currency), from the widget.
			confirmButton.interactable = _characterAssignPointsWidget.HasChanged;
			Currency hcCost = new Currency(CurrencyType.HC1, _characterAssignPointsWidget.GetSkillPointReassignCost());
			confirmButton.UpdateCost(new CostVO(hcCost));
		}
	}

	/// <summary>
	/// Carries the actors before and after the upgrade plus the tyranny earned; a value of 0 or
	/// less leaves the reward widget unshown.
	/// </summary>
	public class CharacterUpgradeSuccessPopupVO : IViewPropertiesVO
	{
        public CharacterUpgradeSuccessPopupVO(ActorDataModel oldactor, ActorDataModel newActor, int tyrannyEarned)
		{
			OldActor = oldactor;
			NewActor = newActor;
			TyranyEarned = tyrannyEarned;
		}

		public ActorDataModel OldActor { get; private set; }
		public ActorDataModel NewActor { get; private set; }
		public int TyranyEarned { get; private set; }
	}
}
