/*
 * Drives the create-alliance form: name and description fields, an open/closed type stepper, a
 * minimum-infamy stepper over the model's thresholds, a language picker and a cost button.
 * Initialize wires these and sets defaults, and each finished edit re-checks whether the create
 * button may be pressed. Pressing it sends a create request and subscribes to the account's
 * success and failure callbacks until one of them answers. Both answers hide the loading animation
 * and unsubscribe. Success closes the dialog through closeCallback; failure marks the offending
 * field or shows an error popup.
 */
using System;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Alliance.CreateAlliance;
using AllianceCommon = ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class CreateAllianceWidget : TabbedContentWidget
    {
        [SerializeField]
        [Header("Preferred Language")]
        private LanguageSelectionWidget languageSelectionWidget;

        [Header("Loading animation")]
        [SerializeField]
        private GameObject loadingAnimation;

        /// <summary>
        /// Minimum-infamy values from the alliance model; currentInfamyIndex points into this
        /// array, and the chosen value, not the index, is sent.
        /// </summary>
        private int[] infamyThresholds;

        private SendProtoNetMessageSignal sendServerMessage;
        private AccountCallbacks accountCallbacks;
        private Action closeCallback;
        private UIManager uiManager;

        private int currentInfamyIndex;
        private AllianceCommon.AllianceAccessType currentAccessType;
        private string currentLanguage;


        private UITextMeshProInputTextField nameInputWidget;
        private UITextMeshProInputTextField descriptionInputWidget;
        private UICostButton createAllianceButtonWidget;

        /// <summary>
        /// Keeps the spinner hidden from the start, before any request is in flight.
        /// </summary>
        protected void Awake()
        {
            HideLoadingAnimation();
        }

        /// <summary>
        /// Relies on widget order: the first text field is the name, the second the description,
        /// the first stepper the type and the second the minimum infamy. infamyThresholds needs at
        /// least one value.
        /// </summary>
        public void Initialize(SendProtoNetMessageSignal sendMsg, LocaModel locaModel, AccountCallbacks accountCallbacks, Action closeCallback, AssetBundleModel assetBundleModel, AllianceModel allianceModel, UIManager uiManager, GameObject parentView)
        {
            sendServerMessage = sendMsg;
            this.accountCallbacks = accountCallbacks;
            this.closeCallback = closeCallback;
            infamyThresholds = allianceModel.InfamyThresholds;
            this.uiManager = uiManager;

            var uiTextMeshProInputTextFields = GetAllWidgetInstances<UITextMeshProInputTextField>();
            nameInputWidget = uiTextMeshProInputTextFields[0];
            nameInputWidget.Initialize(
                global::Core.Localization.Localize.Text("alliance_create_name_title"),
                global::Core.Localization.Localize.Text("alliance_create_placeholderName"),
                OnInputFieldEditEnded,
                IsValidInput);
            nameInputWidget.CharacterLimit = 15;
            descriptionInputWidget = uiTextMeshProInputTextFields[1];
            descriptionInputWidget.Initialize(
                global::Core.Localization.Localize.Text("alliance_create_description_title"),
                global::Core.Localization.Localize.Text("alliance_create_placeholderDescription"),
                OnInputFieldEditEnded,
                IsValidInput);
            descriptionInputWidget.CharacterLimit = 50;

            var uiSteppers = GetAllWidgetInstances<UIStepper>();
            uiSteppers[0].Initialize(global::Core.Localization.Localize.Text("alliance_create_allianceType_title"), new UIStepperConfig(global::Core.Localization.Localize.Text("alliance_type_open")), () => OnAllianceTypeChanged(), () => OnAllianceTypeChanged());
            // Starts on infamyThresholds[0] with the flags NewInfamyWidgetConfig gives index 0
            // when two or more thresholds exist: true for a higher one, false for a lower one.
            uiSteppers[1].Initialize(global::Core.Localization.Localize.Text("alliance_restriction_minInfamyPoints"), new UIStepperConfig(global::Core.Localization.Localize.Number(infamyThresholds[0]), true, false), OnDecreaseMinInfamy, OnIncreaseMinInfamy);

            languageSelectionWidget.Initialize(locaModel, assetBundleModel);
            // The language picked here is stored and later sent by OnCreateNowClicked.
            languageSelectionWidget.OnLanguageChanged = pLanguage => currentLanguage = pLanguage;

            createAllianceButtonWidget = (UICostButton)GetButtonByContainerName("ButtonCreateAlliance");
            createAllianceButtonWidget.Initialize(allianceModel.CreateAllianceCost, OnCreateNowClicked, this.rectTransform());

            currentAccessType = AllianceCommon.AllianceAccessType.open;
            currentInfamyIndex = 0;
            // Defaults are open access, the first threshold and the LocaModel's current language.
            currentLanguage = locaModel.CurrentLanguage;

            UpdateCreateButton();
        }

        private bool IsValidInput(string arg1)
        {
            return !string.IsNullOrEmpty(arg1);
        }

        private void AddAccountListeners()
        {
            accountCallbacks.OnCreateAllianceSuccessCallback.AddListener(OnCreateAllianceSuccess);
            accountCallbacks.OnCreateAllianceFailureCallback.AddListener(OnCreateAllianceFailure);
        }

        private void RemoveAccountListeners()
        {
            accountCallbacks.OnCreateAllianceSuccessCallback.RemoveListener(OnCreateAllianceSuccess);
            accountCallbacks.OnCreateAllianceFailureCallback.RemoveListener(OnCreateAllianceFailure);
        }

        private void OnInputFieldEditEnded(UITextMeshProInputTextField uiTextMeshProInputTextField)
        {
            UpdateCreateButton();
        }

        /// <summary>
        /// Clamps at the last threshold. With three thresholds, stepping up from index 2 stays at 2
        /// and returns the third value with the first flag false and the second true.
        /// </summary>
        private UIStepperConfig OnIncreaseMinInfamy()
        {
            currentInfamyIndex++;

            if (currentInfamyIndex >= infamyThresholds.Length)
                currentInfamyIndex = infamyThresholds.Length - 1;

            return NewInfamyWidgetConfig();
        }

        private UIStepperConfig OnDecreaseMinInfamy()
        {
            currentInfamyIndex--;

            if (currentInfamyIndex < 0)
                currentInfamyIndex = 0;

            return NewInfamyWidgetConfig();
        }

        /// <summary>
        /// The first flag is true while a higher threshold exists and the second while a lower one
        /// does, matching the clamps in both step handlers.
        /// </summary>
        private UIStepperConfig NewInfamyWidgetConfig()
        {
            return new UIStepperConfig(
                global::Core.Localization.Localize.Number(infamyThresholds[currentInfamyIndex]),
                currentInfamyIndex < infamyThresholds.Length - 1,
                currentInfamyIndex > 0);
        }

        private void OnCreateAllianceFailure(ErrorCodes errorCode, AllianceCreationInfoErrorDetails errorDetails)
        {
            HideLoadingAnimation();
            RemoveAccountListeners();

            // The button stays disabled after a failure until an edit ends and UpdateCreateButton
            // enables it again for non-empty fields.
            createAllianceButtonWidget.interactable = false;

            switch (errorCode)
            {
                // Invalid info can flag both fields at once, since each is checked separately for
                // bad words; any other code goes to the generic error popup.
                case ErrorCodes.INVALID_ALLIANCE_INFO:
                    if (errorDetails.name == ErrorCodes.USAGE_OF_BADWORDS)
                    {
                        nameInputWidget.Invalidate(global::Core.Localization.Localize.Text("alliance_create_used_badword"));
                    } 
                    if (errorDetails.description == ErrorCodes.USAGE_OF_BADWORDS)
                    {
                        descriptionInputWidget.Invalidate(global::Core.Localization.Localize.Text("alliance_create_used_badword"));
                    }
                    break;
                default:
                    uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCode));
                    break;
            }
        }

        private void OnCreateAllianceSuccess()
        {
            // Unsubscribing here and in the failure handler pairs with AddAccountListeners, which
            // runs on every send.
            createAllianceButtonWidget.interactable = true;
            HideLoadingAnimation();
            RemoveAccountListeners();
            CloseDialog();
        }

        private void CloseDialog()
        {
            if (closeCallback != null)
            {
                closeCallback();
            }
        }

        private void UpdateCreateButton()
        {
            createAllianceButtonWidget.interactable =
                !string.IsNullOrEmpty(nameInputWidget.Text) && !string.IsNullOrEmpty(descriptionInputWidget.Text);
        }

        /// <summary>
        /// Both stepper directions call this, and since it switches between open and closed, either
        /// step toggles the type.
        /// </summary>
        private UIStepperConfig OnAllianceTypeChanged()
        {
            if (currentAccessType == AllianceCommon.AllianceAccessType.open)
            {
                currentAccessType = AllianceCommon.AllianceAccessType.closed;
                return new UIStepperConfig(global::Core.Localization.Localize.Text("alliance_type_closed"));
            }

            currentAccessType = AllianceCommon.AllianceAccessType.open;
            return new UIStepperConfig(global::Core.Localization.Localize.Text("alliance_type_open"));
        }

        /// <summary>
        /// Repeats the non-empty check from UpdateCreateButton, then disables the button so a
        /// second press cannot send another request while one is pending.
        /// </summary>
        public void OnCreateNowClicked(Currency difference)
        {
            if (string.IsNullOrEmpty(nameInputWidget.Text) || string.IsNullOrEmpty(descriptionInputWidget.Text))
                return;

            createAllianceButtonWidget.interactable = false;

            ShowLoadingAnimation();
            // Subscribing before the send means the answer is always heard; the handlers remove
            // the subscription again.
            AddAccountListeners();

            // The crest is fixed: icon 0, with white icon and background colors.
            var crestVO = new AllianceCrestVO
            {
                IconID = 0,
                IconColor = Color.white,
                BackgroundColor = Color.white
            };

            // Sends the threshold value at currentInfamyIndex, e.g. 500 for index 1 of {0, 500,
            // 1000}.
            ISendProtoNetMessageVO createAllianceMessage = CreateAllianceServerCommand.CreateRequest(
                currentAccessType,
                descriptionInputWidget.Text,
                currentLanguage,
                nameInputWidget.Text,
                infamyThresholds[currentInfamyIndex],
                crestVO);
            sendServerMessage.Dispatch(createAllianceMessage);
        }

        private void ShowLoadingAnimation()
        {
            loadingAnimation.SetActive(true);
        }

        private void HideLoadingAnimation()
        {
            loadingAnimation.SetActive(false);
        }
    }
}
